/*
 * Settings for one difficulty level that can be edited in the inspector and are keyed by Id. They
 * cover the opponent's starting funds and patron ratio, and a min and max for its reputation
 * ratio. Code reads them only through getters.
 */
using System;
using UnityEngine;

namespace Game
{
    [Serializable]
    class DifficultyData
    {
        [SerializeField]
        private string id;

        [SerializeField]
        private int opponentStartingFunds;

        [SerializeField]
        private float opponentPatronRatio;

        /// <summary>
        /// Unless overridden in the inspector, the range defaults to 0.25 to 0.35.
        /// </summary>
        [SerializeField]
        private float minOpponentReputationRatio = 0.25f;

        [SerializeField]
        private float maxOpponentReputationRatio = 0.35f;

        public string Id
        {
            get
            {
                return id;
            }
        }

        public int OpponentStartingFunds
        {
            get
            {
                return opponentStartingFunds;
            }
        }

        public float OpponentPatronRatio
        {
            get
            {
                return opponentPatronRatio;
            }
        }

        public float MinOpponentReputationRatio
        {
            get
            {
                return minOpponentReputationRatio;
            }
        }

        public float MaxOpponentReputationRatio
        {
            get
            {
                return maxOpponentReputationRatio;
            }
        }
    }
}
