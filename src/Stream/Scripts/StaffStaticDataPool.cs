/*
 * Holds every staff static data entry set in the editor and serves them through three query
 * resolvers: lookup by id, the full array, and one random entry. The id map is built in Awake
 * before the resolvers are registered, and OnDestroy removes all three.
 */
using UnityEngine;

using System;
using System.Collections.Generic;

using Common.Query;

namespace Game {

    internal class StaffStaticDataPool : MonoBehaviour {

        [SerializeField]
        private StaffStaticData[] dataList;

        private Dictionary<string, StaffStaticData> map;

        private void Awake() {
            map = new Dictionary<string, StaffStaticData>();

            for (int i = 0; i < dataList.Length; i++) {
                var data = dataList[i];

                Assertion.AssertNotEmpty(data.Id);
                
                // A repeated id overwrites the earlier entry, so lookup by id returns the last one
                // in the list.
                map[data.Id] = data;
            }

            QuerySystem.RegisterResolver(
                "GetStaffStaticData",
                (request, result) => {
                    var id = (string)request.GetParameter("Id");

                    result.Set(Find(id));
                }
            );

            QuerySystem.RegisterResolver(
                "GetAllStaffStaticData",
                (request, result) => {
                    result.Set(dataList);
                }
            );

            QuerySystem.RegisterResolver(
                "GetRandomStaffStaticData",
                (request, result) => {
                    // Range with int bounds excludes the upper bound, so the index spans 0 to
                    // Length - 1. The list must not be empty.
                    var randomIndex = UnityEngine.Random.Range(0, dataList.Length);

                    result.Set(dataList[randomIndex]);
                }
            );
        }

        private void OnDestroy() {
            QuerySystem.RemoveResolver("GetStaffStaticData");
            QuerySystem.RemoveResolver("GetAllStaffStaticData");
            QuerySystem.RemoveResolver("GetRandomStaffStaticData");
        }

        /// <summary>
        /// The dictionary indexer throws KeyNotFoundException for an id that is not in the list.
        /// </summary>
        private StaffStaticData Find(string id) {
            return map[id];
        }
    }

}
