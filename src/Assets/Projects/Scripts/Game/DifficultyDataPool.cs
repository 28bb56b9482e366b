/*
 * Offers the difficulty entries assigned in the inspector through two queries.
 * GetAllDifficultyTypes returns the whole array, and GetDifficultyType looks one up by its Id
 * parameter. Both resolvers are registered in Awake and removed in OnDestroy.
 */
using UnityEngine;
using Common;
using Common.Query;

namespace Game
{
    class DifficultyDataPool : MonoBehaviour
    {
        [SerializeField]
        private DifficultyData[] entries;

        private ListDictionary<string, DifficultyData> entryMap = new ListDictionary<string, DifficultyData>();

        private void Awake()
        {
            // At least one entry is required.
            Assertion.Assert(entries.Length > 0);

            for (int i = 0; i < entries.Length; i++)
            {
                entryMap.Add(entries[i].Id, entries[i]);
            }

            QuerySystem.RegisterResolver(
                "GetAllDifficultyTypes",
                (request, result) =>
                {
                    // Returns the serialized array itself, in inspector order.
                    result.Set(entries);
                });

            QuerySystem.RegisterResolver(
                "GetDifficultyType",
                (request, result) =>
                {
                    // A missing or non-string Id parameter reaches GetWithKey as null.
                    string id = request.GetParameter("Id") as string;
                    result.Set(entryMap.GetWithKey(id));
                }
            );
        }

        private void OnDestroy()
        {
            QuerySystem.RemoveResolver("GetAllDifficultyTypes");
            QuerySystem.RemoveResolver("GetDifficultyType");
        }
    }
}
