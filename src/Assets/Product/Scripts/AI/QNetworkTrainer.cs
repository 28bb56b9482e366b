/*
 * Trains a neural network that estimates action values for one named reward model, one transition
 * at a time. Train queues each transition on a threaded command queue, and Process stores it in a
 * fixed-size replay buffer. Once at least twenty transitions are stored, Process learns from
 * random samples and then from the new transition. Learn builds a blended target from the
 * network's own forward passes and feeds the difference back as the chosen action's output
 * gradient. Prepare must load the network before the first queued transition runs, and every
 * twentieth learning pass dispatches a save signal carrying the model name.
 */
using Common;
using Common.Logger;
using Common.Query;
using Common.Signal;
using Common.Utils;
using Delver;
using System;
using UnityEngine;

namespace Game
{
    internal class QNetworkTrainer
    {
        private readonly string rewardModel;
        private NeuralNetwork neuralNetwork;
        /// <summary>
        /// Starting at float.MinValue means the first update always logs, and later updates log
        /// only when a larger absolute delta appears.
        /// </summary>
        private float maxGradient = float.MinValue;

        private readonly float learningRate;
        private readonly float discountRate;

        private System.Random random = new System.Random();
        /// <summary>
        /// One input object is reused by every forward pass, so each call to SetToInput overwrites
        /// the previous state's features.
        /// </summary>
        private NeuralInput input = new NeuralInput();

        private readonly SimpleList<QNetworkTrainingReplay> replayBuffer = new SimpleList<QNetworkTrainingReplay>();
        /// <summary>
        /// Next slot to overwrite once the buffer is full, which is the oldest entry. After 100
        /// adds the 101st goes to slot 0 and the index becomes 1.
        /// </summary>
        private int replayIndex;
        private const int REPLAY_BUFFER_COUNT = 100;
        private const int SAMPLE_COUNT = 20;

        private int processCount;

        public QNetworkTrainer(string rewardModel, float learningRate, float discountRate)
        {
            this.rewardModel = rewardModel;
            this.learningRate = learningRate;
            this.discountRate = discountRate;
        }

        public void Prepare()
        {
            IQueryRequest request = QuerySystem.Start("GetActionsQNetwork");
            request.AddParameter("Name", rewardModel);
            neuralNetwork = QuerySystem.Complete<NeuralNetwork>(request);
        }

        public void Train(QState currentState, string action, QState nextState, float reward)
        {
            // The arguments are captured by the delegate, so processing happens later on the queue
            // rather than on the caller's thread.
            ThreadedCommandQueue.Instance.Enqueue(new DelegateCommand(delegate()
            {
                Process(currentState, action, nextState, reward);
            }));
        }

        private void Process(QState currentState, string action, QState nextState, float reward)
        {
            QNetworkTrainingReplay replay = new QNetworkTrainingReplay(currentState, action, nextState, reward);

            if (replayBuffer.Count < REPLAY_BUFFER_COUNT)
            {
                replayBuffer.Add(replay);
            }
            else
            {
                replayBuffer[replayIndex] = replay;
                replayIndex = (replayIndex + 1) % REPLAY_BUFFER_COUNT;
            }

            // Samples are drawn with replacement and may include the new transition, which is then
            // learned once more below.
            if (replayBuffer.Count >= SAMPLE_COUNT)
            {
                for (int i = 0; i < SAMPLE_COUNT; i++)
                {
                    int rand = random.Next(0, replayBuffer.Count);
                    QNetworkTrainingReplay sample = replayBuffer[rand];

                    Learn(sample);
                }

                Learn(replay);

                processCount++;

                // processCount only advances on passes that learned, so a save is signalled after
                // twenty learning passes and the count restarts.
                if (processCount >= SAMPLE_COUNT)
                {
                    Signal signal = GameSignals.SAVE_QNETWORK;
                    signal.ClearParameters();
                    signal.AddParameter("Name", rewardModel);
                    signal.Dispatch();

                    processCount = 0;
                }
            }
        }

        private void Learn(QNetworkTrainingReplay replay)
        {
            // The next state is forwarded before the current state. When UpdateQValue calls Learn,
            // the network's last activations therefore belong to the current state.
            float maxNextQValue = GetMaxQValue(replay.NextState);
            float currentQValue = GetQValue(replay.CurrentState, replay.Action);
            // With learningRate 0.1, current 2, reward 1, discountRate 0.9 and maxNext 5, the
            // target is 0.9*2 + 0.1*(1 + 4.5) = 2.35, a delta of 0.35.
            float targetQValue = ((1 - learningRate) * currentQValue) + (learningRate * (replay.Reward + (discountRate * maxNextQValue)));
            UpdateQValue(replay.CurrentState, currentQValue, replay.Action, targetQValue);
        }

        private float GetQValue(QState state, string action)
        {
            SetToInput(state, input);

            neuralNetwork.Forward(input);

            int index = TaskIds.ResolveMappedIndex(action);
            return neuralNetwork.LastOutputLayer.GetNeuronAt(index).ForwardUnit.Value;
        }

        private float GetMaxQValue(QState state)
        {
            SetToInput(state, input);

            neuralNetwork.Forward(input);

            // If the output layer had no neurons, float.MinValue would be returned unchanged.
            float maxQValue = float.MinValue;
            for (int i = 0, count = neuralNetwork.LastOutputLayer.NeuronCount; i < count; i++)
            {
                float qValue = neuralNetwork.LastOutputLayer.GetNeuronAt(i).ForwardUnit.Value;
                if (qValue > maxQValue)
                {
                    maxQValue = qValue;
                }
            }

            return maxQValue;
        }

        private void UpdateQValue(QState state, float currentQValue, string action, float targetQValue)
        {
            // Gradients are reset first, so only the chosen action's output carries the delta into
            // the learning step.
            neuralNetwork.ResetGradients();

            float delta = targetQValue - currentQValue;
            int index = TaskIds.ResolveMappedIndex(action);
            neuralNetwork.LastOutputLayer.GetNeuronAt(index).ForwardUnit.Gradient = delta;

            if (Mathf.Abs(delta) > maxGradient)
            {
                maxGradient = Mathf.Abs(delta);
                QuickLogger.Log(string.Format("Max Gradient for {0}: {1}", rewardModel, maxGradient));
            }

            neuralNetwork.Learn();
        }

        /// <summary>
        /// Feature order is fixed and must match the network's input layout, and the rest of the 50
        /// inputs are padded with zeros.
        /// </summary>
        public static void SetToInput(QState state, NeuralInput input)
        {
            input.Clear();

            input.Add(state.GetFeatureValue(QState.CANDIDATE_FUNDS));
            input.Add(state.GetFeatureValue(QState.REPUTATION));
            input.Add(state.GetFeatureValue(QState.OPPONENT_REPUTATION));
            input.Add(state.GetFeatureValue(QState.MATCHING_CONCERN));
            input.Add(state.GetFeatureValue(QState.TOTAL_CONCERN));
            input.Add(state.GetFeatureValue(QState.FUNDS_PATRON));
            input.Add(state.GetFeatureValue(QState.INFLUENCE_PATRON));
            input.Add(state.GetFeatureValue(QState.POPULARITY_PATRON));
            input.Add(state.GetFeatureValue(QState.SCANDAL_LEVEL));
            input.Add(state.GetFeatureValue(QState.HAS_UNCHECKED_SCANDALS));
            input.Add(state.GetFeatureValue(QState.OPPONENT_SCANDAL_LEVEL));
            input.Add(state.GetFeatureValue(QState.OPPONENT_HAS_UNCHECKED_SCANDALS));
            input.Add(state.GetFeatureValue(QState.OPPONENT_SCANDAL_DIFFERENCE));
            input.Add(state.GetFeatureValue(QState.STAFF_COUNT));
            input.Add(state.GetFeatureValue(QState.LOGISTICS_LEVEL));
            input.Add(state.GetFeatureValue(QState.BAILIWICK_NEIGHBOR_COUNT));
            
            // The sixteen features above leave 34 zero slots. More than 50 features would fail the
            // assertion.
            int delta = 50 - input.Count;
            Assertion.Assert(delta >= 0);
            for (int i = 0; i < delta; i++)
            {
                input.Add(0);
            }

            Assertion.Assert(50 == input.Count);
        }
    }
}
