/*
 * A serializable inspector record for one tutorial step. It holds a localization text id, the
 * number shown for the step, and an optional display object that TutorialSetPanel numbers and
 * toggles. Its fields are exposed through read-only properties.
 */
using System;
using UnityEngine;

namespace Game
{
    [Serializable]
    class TutorialSequenceData
    {
        [SerializeField]
        private string textId;

        [SerializeField]
        private int sequenceNumber;

        [SerializeField]
        private TutorialSequenceDisplay sequenceDisplay;

        public string TextId
        {
            get { return textId; }
        }

        public int SequenceNumber
        {
            get { return sequenceNumber; }
        }

        internal TutorialSequenceDisplay SequenceDisplay
        {
            get { return sequenceDisplay; }
        }
    }
}
