/*
 * On wake, sets the background music handler's local volume from the stored "BgmVolume" game
 * variable; the assertion requires the handler to be assigned.
 */
using UnityEngine;
using Common.Signal;
using Common.Utils;

namespace Game
{
    class AudioHandler : MonoBehaviour
    {
        [SerializeField]
        private BgmHandler bgmHandler;        

        private const string BGM_VOLUME = "BgmVolume";        

        void Awake()
        {
            Assertion.AssertNotNull(bgmHandler);

            bgmHandler.LocalVolume = GameVariablesQuery.GetFloat(BGM_VOLUME);
        }
    }
}
