/*
 * A Unity component that feeds gameplay actions into per-reward-model network trainers. Awake
 * builds one QNetworkTrainer per reward model, keyed by the model's name, and subscribes to the
 * before-action and after-action signals. Start drops those subscriptions when DatabaseEnabled is
 * false, then prepares every trainer's network. StoreActionData snapshots the acting candidate
 * into a per-candidate QTableStateData before the action. After the action, UpdateQValue asserts
 * that the signal matches that snapshot. Unless the action was RaiseFunds or UpdateQTable is
 * false, it then computes each model's reward and queues one training step per model.
 */
using Common.Query;
using Common.Signal;
using System.Collections.Generic;
using UnityEngine;

namespace Game
{
    internal class QTableHandler : MonoBehaviour
    {
        [SerializeField]
        private float learningRate = 0.8f;

        [SerializeField]
        private float discountRate = 0.8f;

        private readonly Dictionary<string, QNetworkTrainer> trainerMap = new Dictionary<string, QNetworkTrainer>();

        private static readonly BoolGameVariable UPDATE_Q_TABLE = new BoolGameVariable("UpdateQTable");

        /// <summary>
        /// Model names key trainerMap, so two models with the same name would share one trainer,
        /// and that trainer would be trained with both rewards.
        /// </summary>
        private readonly IRewardModel[] rewardModelList =
        {
            new FundsSourceRewardModel(),
            new JustBailiwickRewardModel(),
            new FullyOwnedRewardModel(),
            new HarassRewardModel(),
            new SecureRewardModel(),
        };

        private readonly Dictionary<string, QTableStateData> qTableDataMap = new Dictionary<string, QTableStateData>();

        public QTableHandler()
        {
        }

        private void Awake()
        {
            for (int i = 0; i < rewardModelList.Length; i++)
            {
                string rewardModel = rewardModelList[i].Name;

                QNetworkTrainer trainer = new QNetworkTrainer(rewardModel, learningRate, discountRate);
                trainerMap[rewardModel] = trainer;
            }

            GameSignals.BEFORE_ACTION_EXECUTION.AddListener(StoreActionData);
            GameSignals.AFTER_ACTION_EXECUTION.AddListener(UpdateQValue);
        }

        private void Start()
        {
            BoolGameVariable createDatabase = new BoolGameVariable("DatabaseEnabled");
            if (!createDatabase.Value)
            {
                GameSignals.BEFORE_ACTION_EXECUTION.RemoveListener(StoreActionData);
                GameSignals.AFTER_ACTION_EXECUTION.RemoveListener(UpdateQValue);
            }

            // Trainers are prepared even when the database is disabled and the listeners have been
            // removed.
            foreach (KeyValuePair<string, QNetworkTrainer> pair in trainerMap)
            {
                pair.Value.Prepare();
            }
        }

        private void OnDestroy()
        {
            GameSignals.BEFORE_ACTION_EXECUTION.RemoveListener(StoreActionData);
            GameSignals.AFTER_ACTION_EXECUTION.RemoveListener(UpdateQValue);
        }

        private void StoreActionData(ISignalParameters parameters)
        {
            string action = parameters.GetParameter("ActionName") as string;
            CandidateViewModel candidate = parameters.GetParameter("Candidate") as CandidateViewModel;
            DistrictViewModel district = parameters.GetParameter("District") as DistrictViewModel;

            // One snapshot is kept per candidate id and overwritten on every action. The
            // assertions in UpdateQValue depend on each after-action signal arriving before that
            // candidate's next before-action signal.
            QTableStateData stateData = ResolveStateData(candidate.Identifier);
            stateData.Update(action, candidate, district);
        }

        private void UpdateQValue(ISignalParameters parameters)
        {
            CandidateViewModel candidate = parameters.GetParameter("Candidate") as CandidateViewModel;
            QTableStateData stateData = ResolveStateData(candidate.Identifier);

            Assertion.Assert(stateData.Candidate == candidate);

            string action = parameters.GetParameter("ActionName") as string;
            Assertion.Assert(stateData.Action.Equals(action));

            DistrictViewModel district = parameters.GetParameter("District") as DistrictViewModel;
            Assertion.Assert(stateData.District == district);

            // RaiseFunds actions still overwrite the snapshot on the way in but never produce
            // training.
            if (stateData.Action.Equals("RaiseFunds"))
            {
                return;
            }

            UpdateQTable(stateData);
        }

        private void UpdateQTable(QTableStateData stateData)
        {
            if (!UPDATE_Q_TABLE.Value)
            {
                return;
            }

            CandidateViewModel candidate = stateData.Candidate;
            DistrictViewModel district = stateData.District;
            QState nextState = QStateResolver.ResolveState(candidate, district);

            // Both differences are "before minus after". Money going from 20000 to 15000 gives a
            // Budget of 5000. They are set before the reward loop so that every ComputeReward call
            // sees them.
            stateData.Budget = stateData.Funds - candidate.Money;
            stateData.LogisticsUsed = stateData.RemainingLogistics - candidate.CommandPoints;

            for (int i = 0; i < rewardModelList.Length; i++)
            {
                IRewardModel rewardModel = rewardModelList[i];
                float reward = rewardModel.ComputeReward(stateData, candidate, district);
                // Train only queues the work, and every model receives the same before-state and
                // next-state objects.
                trainerMap[rewardModel.Name].Train(stateData.State, stateData.Action, nextState, reward);
            }
        }

        /// <summary>
        /// A snapshot is created on a candidate's first action and reused afterwards.
        /// </summary>
        private QTableStateData ResolveStateData(string candidateId)
        {
            QTableStateData stateData = null;
            if (qTableDataMap.TryGetValue(candidateId, out stateData))
            {
                return stateData;
            }

            stateData = new QTableStateData();
            qTableDataMap[candidateId] = stateData;

            return stateData;
        }
    }
}
