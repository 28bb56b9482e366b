/*
 * Tracks which clips still count as playing so that the same sound isn't started twice. Each clip
 * gets a pooled entry with a countdown of 90% of the clip's length. Update advances every
 * countdown and drops the clips whose time has run out.
 */
using System.Collections.Generic;
using Common.Utils;
using Common.Fsm;
using UnityEngine;

namespace Game
{
    class PlayingSoundsManager
    {
        private class PlayingSoundEntry
        {
            private AudioClip clip;
            private CountdownTimer playbackTime = new CountdownTimer(1.0f, "SystemTime");

            public void Init(AudioClip clip)
            {
                this.clip = clip;
                // Leaves a 10% margin: a 2-second clip counts as playing for 1.8 seconds.
                playbackTime.Reset(clip.length - clip.length * 0.1f);
            }

            public void Update()
            {
                playbackTime.Update();
            }

            public string Name
            {
                get { return clip.name; }
            }

            public bool Done
            {
                get { return playbackTime.HasElapsed(); }
            }
        }

        private Dictionary<AudioClip, PlayingSoundEntry> playingSounds = new Dictionary<AudioClip, PlayingSoundEntry>();
        private SimpleList<AudioClip> removalList = new SimpleList<AudioClip>();

        /// <summary>
        /// Static, so the pool of entries is shared by all managers.
        /// </summary>
        private static Pool<PlayingSoundEntry> ENTRY_POOL = new Pool<PlayingSoundEntry>();

        public void Add(AudioClip clip)
        {
            // A clip may have only one entry at a time; SoundEffectHandler checks IsPlaying before
            // adding.
            Assertion.Assert(!IsPlaying(clip));

            PlayingSoundEntry entry = ENTRY_POOL.Request();
            entry.Init(clip);

            playingSounds[clip] = entry;            
        }

        public bool IsPlaying(AudioClip clip)
        {
            return playingSounds.ContainsKey(clip);
        }

        public void Update()
        { 
            foreach(KeyValuePair<AudioClip, PlayingSoundEntry> keyValue in playingSounds)
            {
                keyValue.Value.Update();

                if (keyValue.Value.Done)
                {                    
                    // Finished clips are collected here and removed after the loop, because a
                    // Dictionary cannot be modified while it is being enumerated.
                    removalList.Add(keyValue.Key);
                }
            }

            for(int i=0; i < removalList.Count; ++i)
            {
                // The entry goes back to the pool before its key is removed, while it can still be
                // looked up.
                ENTRY_POOL.Recycle(playingSounds[removalList[i]]);            
                playingSounds.Remove(removalList[i]);
            }

            removalList.Clear();
        }
    }
}
