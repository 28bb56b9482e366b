/*
 * Fills UI for one candidate on one issue. The avatar and world sprites come from SpritePool,
 * keyed by the candidate's avatar name. The label shows the candidate's value for the named issue.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using Common;

namespace Game
{
    [Serializable]
    public class CandidateIssueGuiElements
    {
        [SerializeField]
        private Image avatarIcon;

        [SerializeField]
        private Image worldCharacterImage;

        [SerializeField]
        private Text issueValueLabel;

        public void UpdateDisplay(CandidateViewModel candidate, string issueName)
        {
            // Both images are optional and skipped when unassigned. The issue label has no null
            // check, so it must be assigned.
            if (avatarIcon != null)
            {
                avatarIcon.sprite = SpritePool.ResolveSprite(
                    "GetSmallCharacterAvatarSprite", candidate.CharacterAvatar);
            }

            if (worldCharacterImage != null)
            {
                worldCharacterImage.sprite = SpritePool.ResolveSprite(
                    "GetWorldCharacterSprite", candidate.CharacterAvatar);
            }

            issueValueLabel.text = candidate.GetIssueValue(issueName).ToString();
        }
    }
}
