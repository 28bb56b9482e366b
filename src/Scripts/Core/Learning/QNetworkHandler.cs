/*
 * Caches neural networks by reward model name and serves them through two query resolvers,
 * registered in Awake and removed in OnDestroy. A lookup returns the cached network or loads it
 * from XML; when no file exists, a new network is built, written to disk and cached. With
 * UseNeuralNetsFromStreamingAssets set, files live under the persistent data path and are seeded
 * from streaming assets; otherwise they live under nonStreamingAssetsDirectory. Networks are
 * written back on the SAVE_QNETWORK signal and, when UpdateQTable is set, every cached network is
 * written on quit.
 */
using System.Collections.Generic;
using Common.Query;
using Common.Signal;
using Delver;
using UnityEngine;

namespace Game
{
    class QNetworkHandler : MonoBehaviour
    {
        public const int INPUT_COUNT = 50;
        public const int OUTPUT_COUNT = 50;
        static readonly BoolGameVariable UPDATE_Q_TABLE = new BoolGameVariable("UpdateQTable");
        static readonly BoolGameVariable useNeuralNetsFromStreamingAssets = new BoolGameVariable("UseNeuralNetsFromStreamingAssets");

        [SerializeField]
        string nonStreamingAssetsDirectory;
        string persistentDataPath;
        const float STEP_SIZE = 0.00001f;
        [SerializeField]
        string streamingAssetsDirectory = @"Data/NeuralNetwork";

        Dictionary<string, NeuralNetwork> neuralNetMap = new Dictionary<string, NeuralNetwork>();

        void Awake()
        {
            persistentDataPath = Application.persistentDataPath;

            GameSignals.SAVE_QNETWORK.AddListener(Save);
            QuerySystem.RegisterResolver("GetActionsQNetwork", (IQueryRequest request, IMutableQueryResult result) =>
            {
                string name = request.GetParameter("Name") as string;
                result.Set(ResolveQNetwork(name));
            });
            // This resolver skips the cache and always goes to disk, replacing any cached entry
            // for that name.
            QuerySystem.RegisterResolver("GetActionsQNetworkFromFile", (IQueryRequest request, IMutableQueryResult result) =>
            {
                string name = request.GetParameter("Name") as string;
                result.Set(ResolveFromFile(name));
            });
        }

        void Start()
        {
            bool useNeuralNet = useNeuralNetsFromStreamingAssets.Value;
        }

        void OnDestroy()
        {
            GameSignals.SAVE_QNETWORK.RemoveListener(Save);
            QuerySystem.RemoveResolver("GetActionsQNetwork");
            QuerySystem.RemoveResolver("GetActionsQNetworkFromFile");
        }

        void OnApplicationQuit()
        {
            // Writes back only when UpdateQTable is on; otherwise changes to cached networks are
            // not saved on quit.
            if (UPDATE_Q_TABLE.Value)
            {
                foreach (KeyValuePair<string,NeuralNetwork> kv in neuralNetMap)
                {
                    Save(kv.Value, kv.Key);
                }
            }
        }

        NeuralNetwork ResolveQNetwork(string rewardModelName)
        {
            if (neuralNetMap.ContainsKey(rewardModelName))
            {
                return neuralNetMap[rewardModelName];
            }
            return ResolveFromFile(rewardModelName);
        }

        NeuralNetwork ResolveFromFile(string rewardModel)
        {
            string fullPath = ResolveFullPath(rewardModel);

            if (useNeuralNetsFromStreamingAssets.Value)
            {
                Debug.Log("Neural network path: " + fullPath);
                // An existing persistent copy takes priority; the streaming-assets file is copied
                // over it only when no copy is there yet.
                if (System.IO.File.Exists(fullPath))
                {
                    return TryLoad(rewardModel, fullPath);
                }

                string streamingAssetsPath = Application.streamingAssetsPath + "/" + streamingAssetsDirectory + "/" + rewardModel + ".xml";
                Debug.Log("streamingAssetsPath: " + streamingAssetsPath);
                // Overwrite is true; File.Copy throws if the streaming-assets file is also
                // missing.
                System.IO.File.Copy(streamingAssetsPath, fullPath, true);
                return TryLoad(rewardModel, fullPath);
            }
            
            return TryLoad(rewardModel, fullPath);
        }

        /// <summary>
        /// Either loads the file or creates and writes a new network, so later loads of the same
        /// name find a file; both paths cache the result.
        /// </summary>
        NeuralNetwork TryLoad(string rewardModel, string fullPath)
        {
            if (System.IO.File.Exists(fullPath))
            {
                NeuralNetwork nn = NeuralNetworkXmlReader.Read(fullPath);
                neuralNetMap[rewardModel] = nn;
                return nn;
            }
            else
            {
                NeuralNetwork nn = CreateNew();
                NeuralNetworkXmlWriter.Write(nn, fullPath);
                neuralNetMap[rewardModel] = nn;
                return nn;
            }
        }

        /// <summary>
        /// 50 inputs and 50 outputs, with layers of 150, 100 and 50 added in that order.
        /// </summary>
        static NeuralNetwork CreateNew()
        {
            NeuralNetwork nn = new NeuralNetwork(INPUT_COUNT, OUTPUT_COUNT, STEP_SIZE, false);
            nn.AddOutputLayer(150);
            nn.AddOutputLayer(100);
            nn.AddOutputLayer(50);
            return nn;
        }

        /// <summary>
        /// In streaming mode the directory is created on demand; otherwise the configured directory
        /// is used as given.
        /// </summary>
        string ResolveFullPath(string name)
        {
            if (useNeuralNetsFromStreamingAssets.Value)
            {
                string directory = persistentDataPath + "/Data/AI";
                if (!System.IO.Directory.Exists(directory))
                {
                    System.IO.Directory.CreateDirectory(directory);
                }
                return directory + "/" + name + ".xml";
            }
            return string.Format("{0}/{1}.xml", nonStreamingAssetsDirectory, name);
        }

        void Save(Common.Signal.ISignalParameters parameters)
        {
            string name = parameters.GetParameter("Name") as string;
            // The name must already be cached; the dictionary indexer throws otherwise.
            NeuralNetwork nn = neuralNetMap[name];
            Assertion.AssertNotNull(nn);

            Save(nn, name);
        }

        /// <summary>
        /// The path comes from ResolveFullPath, so the file goes wherever the current flag value
        /// points.
        /// </summary>
        void Save(NeuralNetwork nn, string name)
        {
            string fullPath = ResolveFullPath(name);
            NeuralNetworkXmlWriter.Write(nn, fullPath);
            Debug.Log("Saved " + name + "!");
        }
    }
}
