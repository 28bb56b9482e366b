/*
 * Shows a candidate's portrait, background colour and optional hover text. Two inspector flags
 * decide whether the sprite is resolved from SpritePool using the configured query id and whether
 * the background takes the candidate's theme colour. The three-argument UpdateDisplay also dims
 * the portrait when isOn is false, using a grey background and the grayscale material. ShowAsEmpty
 * hides the portrait and paints the empty colour.
 */
using UnityEngine;
using UnityEngine.UI;

using Common;

namespace Game
{
    public class CandidateAvatarDisplay : MonoBehaviour
    {
        [SerializeField]
        private Image background = null;

        [SerializeField]
        private Image avatar = null;

        /// <summary>
        /// Assigned to the avatar only in the off state. A null material returns the image to its
        /// default rendering.
        /// </summary>
        [SerializeField]
        private Material grayscale = null;

        /// <summary>
        /// Optional; only the two-argument UpdateDisplay writes the candidate's name into it.
        /// </summary>
        [SerializeField]
        private HoverTextDispatcher hoverText = null;

        [SerializeField]
        private bool applyBackgroundThemeColor = true;

        [SerializeField]
        private bool changeAvatarSprite = true;

        [SerializeField]
        private string spritePoolQueryId = "GetSmallCharacterAvatarSprite";

        [SerializeField]
        private Color emptyColor = new Color(185, 195, 230);

        private static Color32 GREY = new Color32(105, 105, 105, 255);

        private void Awake()
        {
            Assertion.AssertNotNull(background);
            Assertion.AssertNotNull(avatar);
            Assertion.AssertNotEmpty(spritePoolQueryId);
        }

        public void UpdateDisplay(CandidateViewModel candidate)
        {
            // Uses the candidate's own CharacterAvatar as the sprite key.
            UpdateDisplay(candidate, candidate.CharacterAvatar);
        }

        public void UpdateDisplay(CandidateViewModel candidate, string characterAvatar)
        {
            if(changeAvatarSprite)
            {
                Sprite avatarSprite = SpritePool.ResolveSprite(spritePoolQueryId, characterAvatar);
                avatar.sprite = avatarSprite;
                // Reactivated here because ShowAsEmpty deactivates the avatar object.
                avatar.gameObject.Activate();
            }

            if(applyBackgroundThemeColor)
            {
                ChangeBackgroundThemeColor(candidate);
            }

            if(hoverText != null)
            {
                hoverText.ExplicitText = candidate.Name;
            }
        }

        /// <summary>
        /// Unlike the two-argument overload, this one leaves the hover text alone. It also calls
        /// ChangeMaterial, which may apply the theme colour a second time.
        /// </summary>
        public void UpdateDisplay(CandidateViewModel candidate, string characterAvatar, bool isOn)
        {
            if(changeAvatarSprite)
            {
                Sprite avatarSprite = SpritePool.ResolveSprite(spritePoolQueryId, characterAvatar);
                avatar.sprite = avatarSprite;
                avatar.gameObject.Activate();
            }

            if(applyBackgroundThemeColor)
            {
                ChangeBackgroundThemeColor(candidate);
            }

            ChangeMaterial(candidate, isOn);
        }

        public void ShowAsEmpty()
        {
            background.color = emptyColor;
            avatar.gameObject.Deactivate();
        }

        private void ChangeBackgroundThemeColor(CandidateViewModel candidate)
        {
            background.color = GameTheme.ResolveThemeColor(candidate);
        }

        /// <summary>
        /// When on, the background is recoloured only if theme colours are enabled, and the default
        /// material is restored. When off, the background turns grey even if theme colours are
        /// disabled, and the grayscale material is applied.
        /// </summary>
        private void ChangeMaterial(CandidateViewModel candidate, bool flag)
        {
            if(flag)
            {
                if(applyBackgroundThemeColor)
                {
                    ChangeBackgroundThemeColor(candidate);
                }
            }
            else
            {
                background.color = GREY;
            }
            avatar.material = flag ? null : grayscale;
        }

    }
}
