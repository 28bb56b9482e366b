/*
 * Serialized pairing of a signal name with the id of the clip to play when that signal fires.
 */
using System;
using UnityEngine;

namespace Game
{
    [Serializable]
    class SignalMappedSoundEntry
    {
        [SerializeField]
        private string signalName;

        [SerializeField]
        private string soundClipId;

        public string SignalName
        {
            get { return signalName; }
        }

        public string SoundClipId
        {
            get { return soundClipId; }
        }
    }
}
