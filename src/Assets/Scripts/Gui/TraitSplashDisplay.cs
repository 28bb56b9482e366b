/*
 * Fills a name label and an effect label for a trait on the start-game split screen. It can be
 * called with a trait id, which queries "GetBonusEntry" and forwards the result, with a
 * BonusEntryData, or with a CandidateBonusViewModel. Effect text comes from
 * CandidateBonusType.GenerateDisplay. Its flag is false when forceOpponent is set; otherwise it is
 * whether the owning candidate is the first candidate.
 */
using Common;
using Common.Query;
using UnityEngine;
using UnityEngine.UI;

namespace Game
{
    // The name and effect display that shows trait info on the start game split screen
    internal class TraitSplashDisplay : MonoBehaviour
    {
        [SerializeField] private CandidatesManagerViewBase candidatesManagerResolver;
        [SerializeField] private Text nameLabel;
        [SerializeField] private Text effectLabel;
        /// <summary>
        /// When set, effect text is always generated as for the second candidate, whoever owns the
        /// trait.
        /// </summary>
        [SerializeField] private bool forceOpponent;

        void Awake()
        {
            Assertion.AssertNotNull(this.candidatesManagerResolver);
            Assertion.AssertNotNull(this.nameLabel);
            Assertion.AssertNotNull(this.effectLabel);
        }

        // Display "..." to indicate empty
        public void DisplayAsEmpty()
        {
            this.nameLabel.text = "...";
            this.effectLabel.text = "...";
        }

        public void UpdateDisplay(string traitId)
        {
            IQueryRequest request = QuerySystem.Start("GetBonusEntry");
            request.AddParameter("Id", traitId);
            BonusEntryData bonusData = QuerySystem.Complete<BonusEntryData>(request);
            UpdateDisplay(bonusData);
        }

        public void UpdateDisplay(BonusEntryData bonusData)
        {
            this.nameLabel.text = bonusData.LocalizedDisplayName;

            CandidatesManagerViewModel candidatesManager = this.candidatesManagerResolver.CandidatesManager;
            // The name is written before this check. With no manager or no setup candidate, only
            // the name changes and the effect label keeps its old text.
            if (this.candidatesManagerResolver.CandidatesManager == null || candidatesManager.CandidateForSetup == null)
            {
                return;
            }
            CandidateBonusType type = CandidateBonusType.Convert(bonusData.Bonus.Type);
            // For entry data, the owner is the candidate currently being set up.
            CandidateViewModel ownerCandidate = candidatesManager.CandidateForSetup;
            if (this.forceOpponent)
            {
                this.effectLabel.text = type.GenerateDisplay(bonusData.Bonus, false);
            }
            else
            {
                this.effectLabel.text = type.GenerateDisplay(bonusData.Bonus, ownerCandidate.IsFirstCandidate());
            }
        }

        /// <summary>
        /// Leaves both labels untouched when the bonus has no display text id.
        /// </summary>
        public void UpdateDisplay(CandidateBonusViewModel candidateBonus)
        {
            if (string.IsNullOrEmpty(candidateBonus.DisplayTextId))
            {
                return;
            }
            this.nameLabel.text = BonusEntryData.ResolveLocalizedDisplayName(candidateBonus.DisplayTextId);
            
            CandidateBonusType type = CandidateBonusType.Convert(candidateBonus.Type);
            if (this.forceOpponent)
            {
                this.effectLabel.text = type.GenerateDisplay(candidateBonus.Data, false);
            }
            else
            {
                // Here the owner comes from the bonus's own parent candidate rather than from the
                // setup candidate.
                this.effectLabel.text = type.GenerateDisplay(candidateBonus.Data, candidateBonus.ParentCandidate.IsFirstCandidate());
            }
        }
    }
}
