/*
 * Indexes serialized clip entries by id so that music and effect handlers can fetch a clip from
 * the id given in a signal mapping. The constructor asserts that at least one entry is given.
 */
using UnityEngine;
using Common;
using Common.Utils;

namespace Game
{
    class SoundClipLibrary
    {
        private ListDictionary<string, SoundClipEntry> entriesMap;

        public SoundClipLibrary(SoundClipEntry[] entries)
        {
            Assertion.Assert(entries.Length > 0);

            entriesMap = new ListDictionary<string, SoundClipEntry>();

            for(int i=0; i < entries.Length; ++i)
            {
                SoundClipEntry entry = entries[i];
                entriesMap.Add(entry.Id, entry);
            }
        }

        public AudioClip GetClip(string entryId)
        {
            return entriesMap.GetWithKey(entryId).Clip;
        }
    }
}
