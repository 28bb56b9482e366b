/*
 * Coordinates three PatronTab toggles, an optional KapitanRelationshipDisplay and an optional
 * effect label for one district and candidate. Init stores both and refreshes everything. After
 * that, TogglePatron changes which patron the effect label and relationship display describe,
 * while the tabs keep showing every patron. Init must run before UpdateDisplay or TogglePatron,
 * since all of them read district.
 */
using UnityEngine;
using UnityEngine.UI;
using Candlelight.UI;

namespace Game
{
    public class PatronsToggleDisplay : MonoBehaviour
    {
        [SerializeField]
        private PatronTab[] patronTabs = null;

        [SerializeField]
        private KapitanRelationshipDisplay patronRelationshipDisplay = null;

        [SerializeField]
        private HyperText effectLabel = null;

        private DistrictViewModel district;
        private string candidateId;

        /// <summary>
        /// Index into both district.Patrons and patronTabs. It stays 0 until a tab is toggled on,
        /// so the first patron is shown after Init.
        /// </summary>
        private int selectedPatronIndex;

        #region Unity Lifecycle

        private void Awake()
        {
            // UpdateTabs indexes patronTabs with each patron's index, so a district with more than
            // three patrons would run past the array.
            Assertion.Assert(patronTabs.Length == 3);
        }

        #endregion

        #region Public Methods

        public void Init(DistrictViewModel district, string candidateId)
        {
            this.district = district;
            this.candidateId = candidateId;

            UpdateDisplay();
        }

        public void UpdateDisplay()
        {
            UpdateTabs();
            UpdateEffectLabel();
            UpdateRelationshipDisplay();
        }

        #endregion

        #region Helpers

        private void UpdateTabs()
        {
            // Tab i shows patron i, so the tab order matches the district's patron order.
            for (int index = 0; index < district.Patrons.Count; ++index)
            {
                PatronViewModel patron = district.Patrons[index];
                patronTabs[index].UpdateDisplay(patron, candidateId);
            }
        }

        private void UpdateRelationshipDisplay()
        {
            if (patronRelationshipDisplay != null)
            {
                // The candidate is looked up by id through the district's managers on each call
                // rather than stored.
                CandidateViewModel candidate = district.ParentDistrictsManager.ParentModelCenter.CandidatesManager.FindCandidate(candidateId);
                patronRelationshipDisplay.UpdateDisplay(district, selectedPatronIndex, candidate);
            }
        }

        private void ChangeAvatarSprite(Image image, DistrictViewModel district, PatronType type)
        {
            var patron = district.FindPatronByType(type);
            Sprite sprite = SpritePool.ResolveSprite("GetCharacterAvatarSprite", patron.AvatarId);
            image.sprite = sprite;
        }

        #endregion

        #region UI Callbacks

        public void TogglePatron(int index)
        {
            // A call for a tab that is now off leaves the selection and both displays unchanged.
            if (patronTabs[index].IsOn)
            {
                selectedPatronIndex = index;
                UpdateEffectLabel();
                UpdateRelationshipDisplay();
            }
        }

        #endregion

        #region Effect Label

        private void UpdateEffectLabel()
        {
            Assertion.AssertNotNull(district);
            if (effectLabel != null)
            {
                PatronViewModel patron = district.Patrons[selectedPatronIndex];
                effectLabel.text = PatronUtils.ResolveEffectText(district, patron.Type, candidateId);
            }
        }

        #endregion
    }
}
