/*
 * Plays one-shot sound effects in response to game signals. Each mapping entry ties a signal to a
 * clip id. Play looks up the clip and skips it when the combined volume is effectively zero or the
 * clip is still tracked as playing; otherwise it spawns a pooled "SoundEffectPlayer" object to
 * play it. The handler also listens for volume signals and answers a "GetSoundEffectsVolume"
 * query; those listeners and the query resolver are removed in OnDestroy.
 */
using Common.Signal;
using Common.Utils;
using System;
using UnityEngine;
using Common.Query;
using Common;

namespace Game
{
    class SoundEffectHandler : MonoBehaviour
    {
        [SerializeField]
        private SoundClipEntry[] entries;

        [SerializeField]
        private SignalMappedSoundEntry[] mappingEntries;

        [SerializeField]
        private PrefabManager objectPool;
                
        private SoundClipLibrary library;
        private PlayingSoundsManager playingSoundsManager = new PlayingSoundsManager();

        private float localVolume = 1.0f;
        private float masterVolume = 1.0f;

        void Awake()
        {            
            Assertion.AssertNotNull(objectPool);
            library = new SoundClipLibrary(entries);

            Assertion.Assert(mappingEntries.Length > 0);
            for (int i = 0; i < mappingEntries.Length; ++i)
            {
                SignalMappedSoundEntry entry = mappingEntries[i];
                // The null check skips playback once this component has been destroyed, since
                // Unity's overloaded == reports destroyed objects as null while the listener stays
                // registered.
                GameSignals.GetSignal(entry.SignalName).AddListener((ISignalParameters parameters) => { if (this != null) { Play(entry.SoundClipId); } });
            }

            GameSignals.SET_SOUNDS_VOLUME.AddListener(SetLocalVolume);
            GameSignals.SET_MASTER_VOLUME.AddListener(SetMasterVolume);

            QuerySystem.RegisterResolver("GetSoundEffectsVolume", (IQueryRequest request, IMutableQueryResult result) =>
            {
                // Reports only the local effects volume, not its product with the master volume.
                result.Set(this.localVolume);
            });
        }

        void OnDestroy()
        {
            GameSignals.SET_SOUNDS_VOLUME.RemoveListener(SetLocalVolume);
            GameSignals.SET_MASTER_VOLUME.RemoveListener(SetMasterVolume);

            QuerySystem.RemoveResolver("GetSoundEffectsVolume");
        }
       
        private void SetLocalVolume(ISignalParameters parameters)
        {
            localVolume = (float)parameters.GetParameter("Value");
        }

        private void SetMasterVolume(ISignalParameters parameters)
        {
            masterVolume = (float)parameters.GetParameter("Value");
        }

        private void Play(string entryId)
        {
            AudioClip clip = library.GetClip(entryId);

            // E.g. local 0.5 and master 0.6 play at 0.3; a zero in either one silences effects
            // without spawning a player.
            float finalVolume = localVolume * masterVolume;

            if (Comparison.TolerantEquals(finalVolume, 0.0f))
            {
                return;
            }

            // Prevents stacking the same clip while it is within 90% of its length since it last
            // started.
            if (playingSoundsManager.IsPlaying(clip))
            {
                return;
            }

            GameObject soundEffectObject = objectPool.Request("SoundEffectPlayer");
            SoundEffectPlayer soundEffect = soundEffectObject.GetComponent<SoundEffectPlayer>();
            soundEffect.Volume = finalVolume;
            soundEffect.Play(clip);

            // Registered once playback starts, so later requests for this clip are rejected until
            // its countdown ends.
            playingSoundsManager.Add(clip);
        }

        void Update()
        {
            playingSoundsManager.Update();
        }
    }
}
