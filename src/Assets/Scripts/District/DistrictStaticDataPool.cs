/*
 * Builds an id-keyed map from the inspector's district data list and answers
 * "GetDistrictStaticData" queries from it while this object exists. Each query reads its
 * "DistrictId" parameter and gets the matching entry.
 */
using System.Collections.Generic;
using UnityEngine;
using Common;
using Common.Query;
using QueryResultResolver = Common.Query.QueryResultResolver;

namespace Game {
   class DistrictStaticDataPool : MonoBehaviour {
      [SerializeField] private DistrictStaticData[] dataList;

      private Dictionary<string, DistrictStaticData> map;

      private void Awake() {
         Assertion.Assert(dataList.Length > 0);

         map = new Dictionary<string, DistrictStaticData>();
         for (int i = 0; i < dataList.Length; i++) {
            DistrictStaticData data = dataList[i];
            // When two entries share an Id, the later one replaces the earlier.
            map[data.Id] = data;
         }

         QuerySystem.RegisterResolver("GetDistrictStaticData", (request, result) => {
            string id = (string)request.GetParameter("DistrictId");
            result.Set(Find(id));
         });
      }

      private void OnDestroy() {
         // Removing the resolver keeps queries from reaching this pool once it is destroyed.
         QuerySystem.RemoveResolver("GetDistrictStaticData");
      }

      private DistrictStaticData Find(string id) {
         DistrictStaticData data = null;
         // TryGetValue runs as the assertion's argument, so the lookup happens either way, and
         // data stays null for an unknown id.
         Assertion.Assert(map.TryGetValue(id, out data), id);
         return data;
      }
   }
}
