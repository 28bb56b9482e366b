/*
 * Formats numbers as display text using the invariant culture, so separators don't depend on the
 * device's locale. It produces grouped thousands, explicit plus signs, a K suffix and rounded
 * percentages, and also offers a trim that tolerates null.
 */
using System.Globalization;

namespace Common {
	public static class TextUtils {
		// 1234567 -> "1,234,567"
		public static string AsCommaSeparated(this int value) {
			return value.ToString("N0", CultureInfo.InvariantCulture);
		}

		// 5 -> "+5", -5 -> "-5", 0 -> "0"
		public static string AsSignedText(this int value) {
			if(value > 0) {
				return "+" + value.ToString(CultureInfo.InvariantCulture);
			}
			return value.ToString(CultureInfo.InvariantCulture);
		}

		// In thousands when a whole number of them: 5000 -> "+5K", -250 -> "-250"
		public static string AsKiloSignedText(this int value) {
			// Only exact multiples of 1000 take the K form, so 1500 becomes "+1500". Zero is
			// excluded so that it stays "0".
			if(value != 0 && value % 1000 == 0) {
				int kilo = value / 1000;
				return (kilo > 0 ? "+" : "") + kilo.ToString(CultureInfo.InvariantCulture) + "K";
			}
			return AsSignedText(value);
		}

		// 0.456 -> "46%"
		public static string ToPercentText(float ratio) {
			// Halves round away from zero, so 0.125 gives 12.5 and then 13.
			int percent = (int)System.Math.Round(ratio * 100.0f, System.MidpointRounding.AwayFromZero);
			return percent.ToString(CultureInfo.InvariantCulture) + "%";
		}

		// 0.25 -> "+25%", -0.1 -> "-10%"
		public static string ToSignedPercentText(this float ratio) {
			string text = ToPercentText(ratio);
			// A tiny positive ratio such as 0.001 rounds to "0%" and gets no plus sign.
			return ratio > 0 && text != "0%" ? "+" + text : text;
		}

		// null stays null
		public static string Trim(string text) {
			return text == null ? null : text.Trim();
		}
	}
}
