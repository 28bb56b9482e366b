// Stand-in for Delver (a small neural network library): saving a network to XML and reading it back.
// Form: <NeuralNetwork inputCount="50" stepSize="1E-05" rectified="false">
//         <Layer><Neuron bias="0.1" weights="0.5 -0.25 ..."/>...</Layer>...
//       </NeuralNetwork>
using System;
using System.Globalization;
using System.Xml;

namespace Delver {
	public static class NeuralNetworkXmlWriter {
		public static void Write(NeuralNetwork network, string path) {
			XmlDocument document = new XmlDocument();
			XmlElement root = document.CreateElement("NeuralNetwork");
			root.SetAttribute("inputCount", network.InputCount.ToString(CultureInfo.InvariantCulture));
			root.SetAttribute("stepSize", network.StepSize.ToString("R", CultureInfo.InvariantCulture));
			root.SetAttribute("rectified", network.Rectified ? "true" : "false");
			document.AppendChild(root);

			for (int l = 0; l < network.LayerCount; l++) {
				Layer layer = network.GetLayerAt(l);
				XmlElement layerElement = document.CreateElement("Layer");
				for (int n = 0; n < layer.NeuronCount; n++) {
					Gate gate = layer.GetNeuronAt(n);
					string[] weights = new string[gate.weights.Length];
					for (int i = 0; i < weights.Length; i++) {
						weights[i] = gate.weights[i].Value.ToString("R", CultureInfo.InvariantCulture);
					}
					XmlElement neuron = document.CreateElement("Neuron");
					neuron.SetAttribute("bias", gate.bias.Value.ToString("R", CultureInfo.InvariantCulture));
					neuron.SetAttribute("weights", string.Join(" ", weights));
					layerElement.AppendChild(neuron);
				}
				root.AppendChild(layerElement);
			}

			document.Save(path);
		}
	}

	public static class NeuralNetworkXmlReader {
		public static NeuralNetwork Read(string path) {
			XmlDocument document = new XmlDocument();
			document.Load(path);
			XmlElement root = document.DocumentElement;
			if (root == null || root.Name != "NeuralNetwork") {
				throw new FormatException(path + " holds no NeuralNetwork.");
			}

			NeuralNetwork network = NeuralNetwork.CreateEmpty(
				int.Parse(root.GetAttribute("inputCount"), CultureInfo.InvariantCulture),
				float.Parse(root.GetAttribute("stepSize"), CultureInfo.InvariantCulture),
				root.GetAttribute("rectified") == "true");

			int fedBy = network.InputCount;
			foreach (XmlNode layerNode in root.SelectNodes("Layer")) {
				Layer layer = new Layer();
				foreach (XmlNode neuronNode in layerNode.SelectNodes("Neuron")) {
					XmlElement neuron = (XmlElement)neuronNode;
					string text = neuron.GetAttribute("weights");
					string[] parts = text.Length == 0 ? new string[0] : text.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
					if (parts.Length != fedBy) {
						throw new FormatException("A neuron in " + path + " has " + parts.Length + " weights where " + fedBy + " were expected.");
					}
					float[] weights = new float[parts.Length];
					for (int i = 0; i < parts.Length; i++) {
						weights[i] = float.Parse(parts[i], CultureInfo.InvariantCulture);
					}
					layer.Add(new Gate(weights, float.Parse(neuron.GetAttribute("bias"), CultureInfo.InvariantCulture)));
				}
				network.AddLayer(layer);
				fedBy = layer.NeuronCount;
			}
			return network;
		}
	}
}
