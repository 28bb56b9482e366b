// Stand-in for Delver (a small neural network library): a feed-forward network of fully connected layers
// learning by back-propagation; the caller pulls an output by setting its gradient, Learn() steps every weight by it.
using System;
using System.Collections.Generic;
using System.Text;

namespace Delver {
	// A value flowing forward and the gradient flowing back through it.
	public class Unit {
		public float Value { get; set; }
		public float Gradient { get; set; }

		internal Unit(float value) { Value = value; }
	}

	// One neuron: output = activation(bias + sum of weight * input).
	public class Gate {
		readonly Unit forwardUnit = new Unit(0f);
		internal readonly Unit[] weights;
		internal readonly Unit bias;
		internal float sum;

		internal Gate(int inputCount, Random random) {
			weights = new Unit[inputCount];
			float range = 1f / (float)Math.Sqrt(Math.Max(1, inputCount));
			for (int i = 0; i < inputCount; i++) {
				weights[i] = new Unit((float)(random.NextDouble() * 2 - 1) * range);
			}
			bias = new Unit(0f);
		}

		internal Gate(float[] weightValues, float biasValue) {
			weights = new Unit[weightValues.Length];
			for (int i = 0; i < weightValues.Length; i++) {
				weights[i] = new Unit(weightValues[i]);
			}
			bias = new Unit(biasValue);
		}

		// The neuron's output.
		public Unit ForwardUnit {
			get { return forwardUnit; }
		}
	}

	public class Layer {
		readonly List<Gate> neurons = new List<Gate>();

		internal Layer() { }

		internal void Add(Gate gate) {
			neurons.Add(gate);
		}

		public Gate GetNeuronAt(int index) {
			return neurons[index];
		}

		public int NeuronCount {
			get { return neurons.Count; }
		}
	}

	public class NeuralInput {
		readonly List<float> values = new List<float>();

		public void Add(float value) {
			values.Add(value);
		}

		public void Clear() {
			values.Clear();
		}

		public int Count {
			get { return values.Count; }
		}

		public float this[int index] {
			get { return values[index]; }
		}
	}

	// Layers are fully connected. Every layer but the last passes its sums through the activation
	// (ReLU when rectified, else the sigmoid); the last layer is linear so it can answer any value.
	public class NeuralNetwork {
		readonly int inputCount;
		readonly bool rectified;
		readonly List<Layer> layers = new List<Layer>();
		readonly Random random;
		float stepSize;
		float[] lastInput = new float[0];

		public NeuralNetwork(int inputCount, int inputLayerNeuronCount, float stepSize, bool rectified) : this(inputCount, stepSize, rectified) {
			AddOutputLayer(inputLayerNeuronCount);
		}

		NeuralNetwork(int inputCount, float stepSize, bool rectified) {
			this.inputCount = inputCount;
			this.stepSize = stepSize;
			this.rectified = rectified;
			// A fixed seed: a new network always starts from the same small random weights.
			random = new Random(0);
		}

		internal int InputCount {
			get { return inputCount; }
		}

		internal bool Rectified {
			get { return rectified; }
		}

		public float StepSize {
			get { return stepSize; }
			set { stepSize = value; }
		}

		internal int LayerCount {
			get { return layers.Count; }
		}

		internal Layer GetLayerAt(int index) {
			return layers[index];
		}

		public Layer LastOutputLayer {
			get { return layers[layers.Count - 1]; }
		}

		// Adds a layer fed by the current last layer.
		public void AddOutputLayer(int neuronCount) {
			int fedBy = layers.Count == 0 ? inputCount : LastOutputLayer.NeuronCount;
			Layer layer = new Layer();
			for (int i = 0; i < neuronCount; i++) {
				layer.Add(new Gate(fedBy, random));
			}
			layers.Add(layer);
		}

		public void Forward(NeuralInput input) {
			if (input.Count != inputCount) {
				throw new ArgumentException("The network takes " + inputCount + " inputs, not " + input.Count + ".");
			}

			if (lastInput.Length != inputCount) {
				lastInput = new float[inputCount];
			}
			for (int i = 0; i < inputCount; i++) {
				lastInput[i] = input[i];
			}

			for (int l = 0; l < layers.Count; l++) {
				Layer layer = layers[l];
				bool isLast = l == layers.Count - 1;
				for (int n = 0; n < layer.NeuronCount; n++) {
					Gate gate = layer.GetNeuronAt(n);
					float sum = gate.bias.Value;
					for (int i = 0; i < gate.weights.Length; i++) {
						sum += gate.weights[i].Value * InputValue(l, i);
					}
					gate.sum = sum;
					gate.ForwardUnit.Value = isLast ? sum : Activate(sum);
				}
			}
		}

		// Zeroes every gradient: the outputs', the hidden neurons' and the weights'.
		public void ResetGradients() {
			for (int l = 0; l < layers.Count; l++) {
				Layer layer = layers[l];
				for (int n = 0; n < layer.NeuronCount; n++) {
					Gate gate = layer.GetNeuronAt(n);
					gate.ForwardUnit.Gradient = 0;
					gate.bias.Gradient = 0;
					for (int i = 0; i < gate.weights.Length; i++) {
						gate.weights[i].Gradient = 0;
					}
				}
			}
		}

		// Carries the gradients set on the last layer's outputs back through the network (for the last Forward),
		// then moves every weight and bias by StepSize times its gradient.
		public void Learn() {
			for (int l = layers.Count - 1; l >= 0; l--) {
				Layer layer = layers[l];
				bool isLast = l == layers.Count - 1;
				for (int n = 0; n < layer.NeuronCount; n++) {
					Gate gate = layer.GetNeuronAt(n);
					float sumGradient = gate.ForwardUnit.Gradient * (isLast ? 1f : ActivationSlope(gate.sum, gate.ForwardUnit.Value));
					if (sumGradient == 0) {
						continue;
					}
					gate.bias.Gradient += sumGradient;
					for (int i = 0; i < gate.weights.Length; i++) {
						gate.weights[i].Gradient += InputValue(l, i) * sumGradient;
						if (l > 0) {
							layers[l - 1].GetNeuronAt(i).ForwardUnit.Gradient += gate.weights[i].Value * sumGradient;
						}
					}
				}
			}

			for (int l = 0; l < layers.Count; l++) {
				Layer layer = layers[l];
				for (int n = 0; n < layer.NeuronCount; n++) {
					Gate gate = layer.GetNeuronAt(n);
					gate.bias.Value += stepSize * gate.bias.Gradient;
					for (int i = 0; i < gate.weights.Length; i++) {
						gate.weights[i].Value += stepSize * gate.weights[i].Gradient;
					}
				}
			}
		}

		float InputValue(int layerIndex, int inputIndex) {
			return layerIndex == 0 ? lastInput[inputIndex] : layers[layerIndex - 1].GetNeuronAt(inputIndex).ForwardUnit.Value;
		}

		float Activate(float sum) {
			if (rectified) {
				return sum > 0 ? sum : 0;
			}
			return 1f / (1f + (float)Math.Exp(-sum));
		}

		float ActivationSlope(float sum, float output) {
			if (rectified) {
				return sum > 0 ? 1f : 0f;
			}
			return output * (1f - output);
		}

		// A deep copy: same shape, weights and step size; it learns apart from the original.
		public static NeuralNetwork Copy(NeuralNetwork original) {
			NeuralNetwork copy = new NeuralNetwork(original.inputCount, original.stepSize, original.rectified);
			for (int l = 0; l < original.layers.Count; l++) {
				Layer source = original.layers[l];
				Layer layer = new Layer();
				for (int n = 0; n < source.NeuronCount; n++) {
					Gate gate = source.GetNeuronAt(n);
					float[] weightValues = new float[gate.weights.Length];
					for (int i = 0; i < weightValues.Length; i++) {
						weightValues[i] = gate.weights[i].Value;
					}
					layer.Add(new Gate(weightValues, gate.bias.Value));
				}
				copy.layers.Add(layer);
			}
			return copy;
		}

		internal void AddLayer(Layer layer) {
			layers.Add(layer);
		}

		internal static NeuralNetwork CreateEmpty(int inputCount, float stepSize, bool rectified) {
			return new NeuralNetwork(inputCount, stepSize, rectified);
		}

		public override string ToString() {
			StringBuilder sb = new StringBuilder("NeuralNetwork ").Append(inputCount);
			foreach (Layer layer in layers) {
				sb.Append('-').Append(layer.NeuronCount);
			}
			sb.Append(rectified ? " (ReLU)" : " (sigmoid)").Append(", step size ").Append(stepSize);
			return sb.ToString();
		}
	}
}
