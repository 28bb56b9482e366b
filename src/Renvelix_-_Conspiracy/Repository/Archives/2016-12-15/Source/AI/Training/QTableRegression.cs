/*
 * Unity component that fits a small feed-forward network to stored Q-values for one reward model.
 * Awake builds the network from INPUT_COUNT and inputLayerNeuronCount, adds layers of half that
 * count and of one neuron, and loads every state-action row for the model except RaiseFunds. Each
 * Update trains on the next 50 rows and periodically measures the total squared error over all
 * rows. Once that cost drops below cutoffCost, training stops and every prediction is logged;
 * while it stays above, a long run without improvement shrinks the step size.
 */
using System.Collections;
using Common.Utils;
using Velnotra.Mono;
using Delver;
using UnityEngine;
using System.Text;

namespace Game
{
    public class QTableRegression : MonoBehaviour
    {
        /// <summary>
        /// Database file path; Awake asserts that it and rewardModel are not empty.
        /// </summary>
        [SerializeField]
        private string dbPath;
        private NeuralNetwork neuralNetwork;
        [SerializeField]
        private string rewardModel;
        /// <summary>
        /// Starting learning rate, lowered by CheckStepSizeUpdate and pushed into the network.
        /// </summary>
        [SerializeField]
        private float stepSize = .0001f;
        private int iteration;
        private SimpleList<QTableNeuralData> dataList = new SimpleList<QTableNeuralData>();
        private bool finished = false;
        /// <summary>
        /// Compared with the summed, not averaged, squared error, so the same cutoff is harder to
        /// reach as the row count grows.
        /// </summary>
        [SerializeField]
        private float cutoffCost = .16f;
        private int dataIndex;
        [SerializeField]
        private int inputLayerNeuronCount = 40;
        private int accuracyCheckingCount;
        /// <summary>
        /// Serialized, so a value set in the inspector is the starting best cost for stagnation
        /// checks.
        /// </summary>
        [SerializeField]
        private float lowestCost = float.MaxValue;
        [SerializeField]
        private int stagnationCount;

        private void Awake() {
            Assertion.AssertNotEmpty( dbPath );
            Assertion.AssertNotEmpty( rewardModel );

            neuralNetwork = new NeuralNetwork( QTableNeuralData.INPUT_COUNT, inputLayerNeuronCount, stepSize, true );
            neuralNetwork.AddOutputLayer( inputLayerNeuronCount / 2 );
            neuralNetwork.AddOutputLayer( 1 );

            LoadData();
        }

        private void LoadData() {
            MonoDatabase database = new MonoDatabase( dbPath );
            Velnotra.Connection conn = database.RequestConnection();

            using (conn) {
                conn.Open();

                StringBuilder queryBuilder = new StringBuilder( "SELECT qstate.text_id, action, value " );
                queryBuilder.Append( "FROM qstate, qstate_action " );
                queryBuilder.Append( "WHERE qstate.id = qstate_action.state_id " );
                // Single quotes in the model name are doubled to keep it inside the SQL literal.
                queryBuilder.AppendFormat( "AND reward_model = '{0}'", (rewardModel ?? string.Empty).Replace( "'", "''" ) );
                queryBuilder.Append( "AND action != 'RaiseFunds' " );

                using (Velnotra.QueryReader reader = conn.ExecuteQuery( queryBuilder.ToString() )) {
                    while (reader.Read()) {
                        string stateTextId = reader.GetString( 0 );
                        string action = reader.GetString( 1 );
                        // Values are stored as text and parsed with the invariant culture, so a
                        // '.' decimal point reads the same on every locale.
                        float value = float.Parse( reader.GetString( 2 ), System.Globalization.CultureInfo.InvariantCulture );

                        QTableNeuralData ndata = new QTableNeuralData( stateTextId, action, value );
                        dataList.Add( ndata );
                    }
                }
                
                conn.Close();
            }

            Debug.Log( "Data Loaded: " + dataList.Count );
        }

        /// <summary>
        /// Trains on 50 consecutive rows per frame, wrapping around; dataIndex is incremented
        /// before use, so the first frame starts at row 1. At least one row must be loaded, because
        /// the modulo divides by dataList.Count.
        /// </summary>
        private void Update() {
            if (finished)
                return;

            for (int i = 0; i < 50; i++) {
                dataIndex = (dataIndex + 1) % dataList.Count;
                Learn( dataIndex );
            }

            iteration++;
            // Checks about once per pass over the data: with 1000 rows the period is 1000 / 50 + 1
            // = 21 frames, or 1050 samples; with fewer than 50 rows it checks every frame.
            if (iteration % (dataList.Count / 50 + 1) == 0)
                CheckAccuracy();
        }

        /// <summary>
        /// Trains on one uniformly random row; the int overload of Random.Range excludes
        /// dataList.Count.
        /// </summary>
        private void Learn() {
            Learn( Random.Range( 0, dataList.Count ) );
        }

        /// <summary>
        /// Runs the row forward, clears old gradients, then seeds the output gradient with target
        /// minus prediction before learning; with QValue 2 and output 1.5 the seed is 0.5.
        /// </summary>
        private void Learn(int index) {
            QTableNeuralData ndata = dataList[index];
            neuralNetwork.Forward( ndata.Input );

            neuralNetwork.ResetGradients();

            Gate outputGate = neuralNetwork.LastOutputLayer.GetNeuronAt( 0 );
            float forwardProduct = outputGate.ForwardUnit.Value;
            outputGate.ForwardUnit.Gradient = ndata.QValue - forwardProduct;
            
            neuralNetwork.Learn();
        }

        /// <summary>
        /// Below the cutoff it sets finished, so Update stops training, then logs the network and
        /// starts the per-row dump; otherwise the cost goes to the step-size schedule.
        /// </summary>
        private void CheckAccuracy() {
            accuracyCheckingCount++;
            float cost = ComputeCost();
            Debug.LogFormat( "Cost at {0}: {1}", iteration, cost );
            finished = cost < cutoffCost;
            if (finished) {
                Debug.Log( neuralNetwork.ToString() );
                StartCoroutine( PrintAllForwardValues() );
            }
            else
                CheckStepSizeUpdate( cost );
        }

        /// <summary>
        /// Ten checks in a row without a new lowest cost multiply the step size by 0.9, for example
        /// from .0001 to .00009, and restart the count; a new lowest cost resets the count without
        /// changing the step.
        /// </summary>
        private void CheckStepSizeUpdate(float cost) {
            if (cost < lowestCost) {
                lowestCost = cost;
                stagnationCount = 0;
            }
            else {
                stagnationCount++;
                if (stagnationCount >= 10) {
                    stepSize *= .9f;
                    neuralNetwork.StepSize = stepSize;
                    stagnationCount = 0;
                    Debug.Log( "Stagnated. New stepSize: " + stepSize );
                }
            }
        }

        /// <summary>
        /// Coroutine that logs index, action, target and prediction for each row, one row per
        /// frame, then logs Finished.
        /// </summary>
        private IEnumerator PrintAllForwardValues() {
            for (int i = 0; i < dataList.Count; i++) {
                neuralNetwork.Forward( dataList[i].Input );
                float forwardValue = neuralNetwork.LastOutputLayer.GetNeuronAt( 0 ).ForwardUnit.Value;
                Debug.LogFormat( "{0}. {1} {2} : {3}", i, dataList[i].Action, dataList[i].QValue, forwardValue );
                yield return null;
            }

            Debug.Log( "Finished" );
        }

        /// <summary>
        /// Returns the sum of squared errors over all rows and logs the largest absolute error;
        /// errors of 0.1 and -0.3 give a cost of 0.01 + 0.09 = 0.10 and a max of 0.3.
        /// </summary>
        private float ComputeCost() {
            float sumCost = 0;
            float maxCost = float.MinValue;

            for (int i = 0; i < dataList.Count; i++) {
                QTableNeuralData ndata = dataList[i];
                neuralNetwork.Forward( ndata.Input );
                Gate outputGate = neuralNetwork.LastOutputLayer.GetNeuronAt( 0 );
                float forwardProduct = outputGate.ForwardUnit.Value;

                float error = ndata.QValue - forwardProduct;
                sumCost += error * error;

                if (Mathf.Abs( error ) > maxCost)
                    maxCost = Mathf.Abs( error );
            }

            Debug.Log( "Max cost: " + maxCost );
            return sumCost;
        }
    }
}
