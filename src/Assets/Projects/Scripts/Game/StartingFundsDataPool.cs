/*
 * Offers the starting-funds entries assigned in the inspector through the GetAllStartingFundsData
 * query. It is registered in Awake and removed in OnDestroy.
 */
using System.Collections.Generic;
using UnityEngine;
using Common;
using Common.Query;

namespace Game
{
    class StartingFundsDataPool : MonoBehaviour
    {
        [SerializeField]
        private StartingFundsData[] entries;

        private Dictionary<string, StartingFundsData> map = new Dictionary<string, StartingFundsData>();

        private void Awake()
        {
            // At least one entry is required.
            Assertion.Assert(entries.Length > 0);

            for (int i = 0; i < entries.Length; i++)
            {
                // Indexer assignment means a later entry with the same Id replaces an earlier one
                // in the map.
                map[entries[i].Id] = entries[i];
            }

            QuerySystem.RegisterResolver(
                "GetAllStartingFundsData",
                (request, result) =>
                {
                    result.Set(entries);
                });
        }

        private void OnDestroy()
        {
            QuerySystem.RemoveResolver("GetAllStartingFundsData");
        }
    }
}
