/*
 * Serialized pairing of a clip id with its AudioClip, read by SoundClipLibrary.
 */
using System;
using UnityEngine;

namespace Game
{
    [Serializable]
    class SoundClipEntry
    {
        [SerializeField]
        private string id;

        [SerializeField]
        private AudioClip clip;

        public string Id
        {
            get { return id; }
        }

        public AudioClip Clip
        {
            get { return clip; }
            set { clip = value; }
        }
    }
}
