using Common.Query;

using UnityEngine;

#if UNITY_EDITOR
using Debug = UnityEngine.Debug;
#endif

namespace Game
{
    internal class SteamData : MonoBehaviour
    {

        #region Game Variable Definitions

        private static readonly BoolGameVariable STEAM_ENABLED = new BoolGameVariable("SteamEnabled");

        #endregion

        private void Awake()
        {
            QuerySystem.RegisterResolver(
				"GetSteamUserName",
                delegate(IQueryRequest request, IMutableQueryResult result) {
					var username = ResolveUsername();

					result.Set(username);
				}
			);
		}

		private void OnDestroy()
		{
            QuerySystem.RemoveResolver("GetSteamUserName");
		}

        private string ResolveUsername()
        {
            if (!STEAM_ENABLED.Value)
            {
                return string.Empty;
            }

            if (!SteamManager.Initialized)
            {
                return string.Empty;
            }

            return Steamworks.SteamFriends.GetPersonaName();
        }


    }

}
