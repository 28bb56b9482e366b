/*
 * Setting that can be edited in the inspector and pairs a starting-funds option's Id with its
 * amount, read through getters.
 */
using System;
using UnityEngine;

namespace Game
{
    [Serializable]
    class StartingFundsData
    {
        [SerializeField]
        private string id;

        [SerializeField]
        private int fundsAmount;

        public string Id
        {
            get
            {
                return id;
            }
        }

        public int FundsAmount
        {
            get
            {
                return fundsAmount;
            }
        }
    }
}
