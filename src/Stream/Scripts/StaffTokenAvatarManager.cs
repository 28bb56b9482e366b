/*
 * Pools staff token avatars by name. The "RequestStaffTokenAvatar" query reuses a returned avatar
 * of that name when one is cached. Otherwise it loads the prefab from Resources under "Avatars/"
 * and instantiates it. The return signal parks an avatar under this manager and deactivates it for
 * later reuse.
 */
using UnityEngine;
using System.Collections.Generic;

using Common;
using Common.Query;
using Common.Signal;

namespace Game {

    public class StaffTokenAvatarManager : MonoBehaviour {

        /// <summary>
        /// Holds at most one idle avatar per name, and an avatar leaves the map when it is handed
        /// out.
        /// </summary>
        private Dictionary<string, StaffTokenAvatar> cachedAvatarMap;

        private void Awake() {
            cachedAvatarMap = new Dictionary<string, StaffTokenAvatar>();

            QuerySystem.RegisterResolver(
                "RequestStaffTokenAvatar",
                delegate(IQueryRequest request, IMutableQueryResult result) {
                    var avatarName = (string)request.GetParameter("StaffAvatarName");
                    result.Set(Request(avatarName));
                }
            );

            GameSignals.RETURN_STAFF_TOKEN_AVATAR.AddListener(Return);
        }

        private void OnDestroy() {
            QuerySystem.RemoveResolver("RequestStaffTokenAvatar");
            GameSignals.RETURN_STAFF_TOKEN_AVATAR.RemoveListener(Return);
        }

        private StaffTokenAvatar Request(string avatarName) {
            if (cachedAvatarMap.ContainsKey(avatarName)) {
                StaffTokenAvatar cached = cachedAvatarMap[avatarName];

                // Cached avatars must be inactive, since Return deactivates them.
                Assertion.Assert(cached.gameObject.activeSelf == false);
                cached.gameObject.Activate();

                cachedAvatarMap.Remove(avatarName);

                return cached;
            }

            var prefab = (GameObject)UnityEngine.Resources.Load ("Avatars/" + avatarName);
            Assertion.AssertNotNull(prefab, avatarName);
            GameObject obj = Instantiate(prefab) as GameObject;
            // Naming the instance after the avatar makes Return file it under the same key that
            // Request looks up.
            obj.name = avatarName;

            StaffTokenAvatar instance = obj.GetComponent<StaffTokenAvatar>();
            return instance;
        }

        private void Return(ISignalParameters parameters) {
            var avatar = (StaffTokenAvatar)parameters.GetParameter("StaffTokenAvatar");
            Assertion.AssertNotNull(avatar);

            // Returning a second avatar with the same name replaces the first in the map. The
            // first stays deactivated under the manager but is no longer handed out.
            cachedAvatarMap[avatar.gameObject.name] = avatar;

            avatar.transform.parent = transform;
            avatar.gameObject.Deactivate();
        }

    }

}
