using System;
using UnityEngine;

namespace Game
{
    /// <summary>
    /// A strategy tip about a staff type, shown at the end of the week.
    /// </summary>
    [Serializable]
    public class StaffStrategyData
    {
        [SerializeField]
        private StaffType staffType;

        [SerializeField]
        private string textId;

        public StaffType StaffType
        {
            get { return staffType; }
        }

        public string LocalizedText
        {
            get { return LocalizationCenter.GetTranslation(textId); }
        }
    }
}
