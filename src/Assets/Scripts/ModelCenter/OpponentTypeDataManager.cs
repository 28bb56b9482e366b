/*
 * Keeps the inspector-configured opponent types, indexes them by Id in Awake and serves them
 * through QuerySystem. "GetAllOpponentTypes" returns the whole array, and "GetOpponentType"
 * returns the entry matching the "Id" parameter. Both resolvers are registered in Awake and
 * removed in OnDestroy.
 */
using Common.Query;
using UnityEngine;
using System.Collections.Generic;

namespace Game
{
    [System.Serializable]
    internal class OpponentTypeData
    {
        [SerializeField]
        private string id;

        [SerializeField]
        private bool random;

        [SerializeField]
        private string uniqueAction;

        [SerializeField]
        private string[] traits;

        [SerializeField]
        private StaffType[] staffTypes;

        /// <summary>
        /// Defaults to 3 unless set in the inspector; it is the only field here with a public
        /// setter.
        /// </summary>
        [SerializeField]
        private int scandalThreshold = 3;

        public string Id { get { return id; } }
        public bool Random { get { return random; } }
        public string UniqueAction { get { return uniqueAction; } }
        public string[] Traits { get { return traits; } }
        public StaffType[] StaffTypes { get { return staffTypes; } }
        public int ScandalThreshold { get { return scandalThreshold; } set { scandalThreshold = value; } }
    }

    internal class OpponentTypeDataManager : MonoBehaviour
    {
        [SerializeField]
        private OpponentTypeData[] types;

        private Dictionary<string, OpponentTypeData> map = new Dictionary<string, OpponentTypeData>();

        private void Awake()
        {
            for (int i = 0; i < types.Length; i++)
            {
                var type = types[i];
                // Indexer assignment means a later entry with a duplicate Id replaces an earlier
                // one. A null Id throws, because Dictionary keys cannot be null.
                map[type.Id] = type;
            }
            QuerySystem.RegisterResolver("GetAllOpponentTypes", (request, result) =>
            {
                result.Set(this.types);
            });
            QuerySystem.RegisterResolver("GetOpponentType", (request, result) =>
            {
                string id = request.GetParameter("Id") as string;
                // The dictionary indexer throws KeyNotFoundException when no type has the
                // requested Id.
                result.Set(map[id]);
            });
        }

        private void OnDestroy()
        {
            QuerySystem.RemoveResolver("GetAllOpponentTypes");
            QuerySystem.RemoveResolver("GetOpponentType");
        }
    }
}
