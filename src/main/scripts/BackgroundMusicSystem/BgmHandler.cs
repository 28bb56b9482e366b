/*
 * Keeps a master volume and a music volume, each set by its own game signal, and passes their
 * product to every MusicHandler in bgmHandlers. Awake subscribes the two setters and OnDestroy
 * removes them, so the signals stop calling into this component once it is destroyed.
 */
using Common.Signal;
using Common.Utils;
using UnityEngine;

namespace Game
{
    class BgmHandler : MonoBehaviour
    {        
        [SerializeField]
        private MusicHandler[] bgmHandlers;

        [SerializeField]
        private float masterVolume = 1.0f;

        [SerializeField]
        private float localVolume = 1.0f;

        void Awake()
        {
            GameSignals.SET_BGM_VOLUME.AddListener(SetLocalVolume);
            GameSignals.SET_MASTER_VOLUME.AddListener(SetMasterVolume);            
        }

        void OnDestroy()
        {
            GameSignals.SET_BGM_VOLUME.RemoveListener(SetLocalVolume);
            GameSignals.SET_MASTER_VOLUME.RemoveListener(SetMasterVolume);
        }

        public float LocalVolume
        {
            get { return localVolume; }
            set { localVolume = value; SetVolume(); }
        }

        private void SetLocalVolume(ISignalParameters parameters)
        {
            // Going through the property recomputes the volume and pushes it out at once.
            LocalVolume = (float)parameters.GetParameter("Value");
            SetVolume();
        }

        private void SetMasterVolume(ISignalParameters parameters)
        {
            masterVolume = (float)parameters.GetParameter("Value");            
            SetVolume();
        }

        private void SetVolume()
        {
            // For example, master 0.5 and local 0.8 give 0.4, which every handler gets as its
            // MainVolume.
            float finalVolume = masterVolume*localVolume;
                       

            for(int i=0; i < bgmHandlers.Length; ++i)
            {
                bgmHandlers[i].MainVolume = finalVolume;
            }
        }
    }
}
