/*
 * Shows one concern on an action panel: its icon, its level and a level bar, plus the candidate's
 * and opponent's values for that concern with their avatars, and a combined multiplier.
 * UpdateDisplay is the entry point. It sets the icon and value first, then fills each optional
 * widget whose reference is assigned. Sprites are fetched by name through QuerySystem requests,
 * which a registered resolver completes.
 */
using UnityEngine;
using UnityEngine.UI;
using Common.Query;

namespace Game
{
    public class ConcernActionPanelDisplay : MonoBehaviour
    {
        [SerializeField]
        private Image concernIcon;

        [SerializeField]
        private Slider concernSlider;

        [SerializeField]
        private Text concernValueLabel;

        [SerializeField]
        private Image candidateAvatar;

        [SerializeField]
        private Text candidateMultiplier;

        [SerializeField]
        private Image opponentAvatar;

        [SerializeField]
        private Text opponentMultiplier;

        [SerializeField]
        private Text finalMultiplier;

        /// <summary>
        /// Only the icon and the value label are required. Every other widget is checked for null
        /// and skipped when left unassigned.
        /// </summary>
        private void Awake()
        {
            Assertion.AssertNotNull(concernIcon);
            Assertion.AssertNotNull(concernValueLabel);
        }

        public void UpdateDisplay(ConcernViewModel concern, CandidateViewModel candidate)
        {
            UpdateConcernIcon(concern.Name);
            UpdateConcernValue(concern.Level);

            if (candidateMultiplier != null)
            {
                int value = candidate.GetIssueValue(concern.Name);
                candidateMultiplier.text = value.ToString();
            }

            UpdateBar(concern.CurrentLevelRatio);
            UpdateCandidateAvatars(candidate);

            if (finalMultiplier != null)
            {
                // The combined multiplier is computed by SortieController from the concern alone,
                // not from the two issue values shown beside it.
                finalMultiplier.text = SortieController.ResolveMultiplier(concern).ToString();
            }

            if (opponentMultiplier != null)
            {
                // When the opponent label is assigned, candidate.Opponent must be non-null,
                // because GetIssueValue is called on it directly.
                CandidateViewModel opponent = candidate.Opponent;
                int value = opponent.GetIssueValue(concern.Name);
                opponentMultiplier.text = value.ToString();
            }
        }

        private void UpdateCandidateAvatars(CandidateViewModel candidate)
        {
            if (candidateAvatar != null)
            {
                candidateAvatar.sprite = ResolveCharacterSprite(candidate.CharacterAvatar);
            }

            if (opponentAvatar != null)
            {
                opponentAvatar.sprite = ResolveCharacterSprite(candidate.Opponent.CharacterAvatar);
            }
        }

        /// <summary>
        /// Builds a GetSmallCharacterAvatarSprite query with the avatar name as its Name parameter.
        /// Returns whatever sprite the registered resolver sets.
        /// </summary>
        private Sprite ResolveCharacterSprite(string avatarName)
        {
            IQueryRequest conditionRequest = QuerySystem.Start("GetSmallCharacterAvatarSprite");
            conditionRequest.AddParameter("Name", avatarName);
            return QuerySystem.Complete<Sprite>(conditionRequest);
        }

        public void UpdateConcernIcon(string concernName)
        {
            IQueryRequest conditionRequest = QuerySystem.Start("GetIssueIconSprite");
            conditionRequest.AddParameter("Name", concernName);
            Sprite conditionSprite = QuerySystem.Complete<Sprite>(conditionRequest);

            // A concern name with no icon yields a null sprite here, which the assertion reports
            // before it is assigned.
            Assertion.AssertNotNull(conditionSprite);

            concernIcon.sprite = conditionSprite;
        }

        public void UpdateConcernValue(int value)
        {
            concernValueLabel.text = value.ToString();
        }

        /// <summary>
        /// The slider is optional. The ratio is passed through unchanged, so its meaningful range
        /// is the slider's own min and max.
        /// </summary>
        public void UpdateBar(float ratio)
        {
            if (concernSlider != null)
            {
                concernSlider.value = ratio;
            }
        }
    }
}
