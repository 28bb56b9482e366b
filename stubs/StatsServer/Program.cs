// Stand-in for the game's stats server (outside code, not part of the scripts): the page DataTrackerView posts each
// finished campaign's form to (its loginURL). It listens on this machine only, appends each form posted to it to a file
// ("name=value" lines, a blank line after each form) and answers "OK".
//
//   dotnet run --project stubs/StatsServer -- [port, 8125] [file, forms.txt]
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

namespace StatsServer {
	public static class Program {
		public static int Main(string[] args) {
			int port = args.Length > 0 ? int.Parse(args[0]) : 8125;
			string file = Path.GetFullPath(args.Length > 1 ? args[1] : "forms.txt");
			Start(port, file);
			Console.WriteLine("Stats server at http://127.0.0.1:" + port + "/, the forms posted written to " + file + " (Ctrl+C ends it).");
			Thread.Sleep(Timeout.Infinite);
			return 0;
		}

		// Serves http://127.0.0.1:port/ (any path) on a thread of its own until the listener is stopped.
		public static HttpListener Start(int port, string file) {
			HttpListener listener = new HttpListener();
			listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
			listener.Start();
			new Thread(() => Serve(listener, file)) { IsBackground = true }.Start();
			return listener;
		}

		static void Serve(HttpListener listener, string file) {
			while (listener.IsListening) {
				HttpListenerContext context;
				try {
					context = listener.GetContext();
				} catch (Exception) {
					return; // stopped
				}
				if (context.Request.HttpMethod == "POST") {
					string body = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
					StringBuilder form = new StringBuilder();
					foreach (string field in body.Split('&', StringSplitOptions.RemoveEmptyEntries)) {
						form.Append(WebUtility.UrlDecode(field)).Append('\n');
					}
					File.AppendAllText(file, form.Append('\n').ToString());
					Console.WriteLine("Form received at " + context.Request.Url.AbsolutePath + " (" + body.Split('&').Length + " fields), written to " + file);
				}
				byte[] ok = Encoding.UTF8.GetBytes("OK");
				context.Response.OutputStream.Write(ok, 0, ok.Length);
				context.Response.Close();
			}
		}
	}
}
