/*
 * Lets the player cycle through ConcernType.ALL by index, showing the chosen concern's icon and
 * localized label. An optional paired selector is kept from sharing the same index: next, previous
 * and random picks keep moving or redrawing until they land on an index the other selector does
 * not hold. SelectConcern picks by id without that check.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Game
{
    public class ConcernSelector : MonoBehaviour
    {
        [SerializeField]
        private ConcernSelector otherSelector;

        [SerializeField]
        private Image concernIcon;

        [SerializeField]
        private Text concernLabel;

        /// <summary>
        /// Index into ConcernType.ALL; SelectedConcern reads it directly, so it must stay within 0
        /// to Length-1.
        /// </summary>
        private int selectedIndex;

        /// <summary>
        /// Starts at index 0 and steps forward if the paired selector is also at 0, which leaves
        /// this one at 1. The display is refreshed only when that step happens.
        /// </summary>
        private void Awake()
        {
            Assertion.AssertNotNull(concernIcon);
            Assertion.AssertNotNull(concernLabel);

            selectedIndex = 0;

            if (otherSelector != null && otherSelector.selectedIndex == selectedIndex)
            {
                SelectNext();
            }
        }

        public void SelectNext()
        {
            // The paired selector blocks just one index, so the loop ends as long as ALL has more
            // than one entry.
            do
            {
                // Wraps past the end: with six concerns, index 5 moves to 0.
                selectedIndex = (selectedIndex + 1) % ConcernType.ALL.Length;
            }
            while (otherSelector != null && otherSelector.selectedIndex == selectedIndex);

            UpdateDisplay();
        }

        public void SelectPrevious()
        {
            do
            {
                int index = selectedIndex - 1;
                // Wraps below zero: index 0 moves to the last entry, 5.
                selectedIndex = index < 0 ? ConcernType.ALL.Length - 1 : index;
            }
            while (otherSelector != null && otherSelector.selectedIndex == selectedIndex);

            UpdateDisplay();
        }

        public void SelectRandom()
        {
            do
            {
                // Range with int arguments excludes the upper bound, so the index is 0 to
                // Length-1. Landing on the paired selector's index just draws again.
                int index = UnityEngine.Random.Range(0, ConcernType.ALL.Length);
                selectedIndex = index;
            }
            while (otherSelector != null && otherSelector.selectedIndex == selectedIndex);

            UpdateDisplay();
        }

        /// <summary>
        /// An unknown name leaves the selection and display unchanged. This path does not avoid the
        /// paired selector's index.
        /// </summary>
        public void SelectConcern(string concernName)
        {
            for (int i = 0; i < ConcernType.ALL.Length; ++i)
            {
                if (ConcernType.ALL[i].Id.Equals(concernName))
                {
                    selectedIndex = i;

                    UpdateDisplay();

                    break;
                }
            }
        }

        public void UpdateDisplay()
        {
            ConcernType concern = SelectedConcern;
            concernIcon.sprite = SpritePool.ResolveSprite("GetIssueIconSprite", concern.Id);
            concernLabel.text = concern.DisplayText;
        }

        public ConcernType SelectedConcern
        {
            get
            {
                return ConcernType.ALL[selectedIndex];
            }
        }
    }
}
