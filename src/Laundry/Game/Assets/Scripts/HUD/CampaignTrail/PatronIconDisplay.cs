/*
 * Shows a patron's small avatar, resolved through the sprite pool from the patron's AvatarId, and
 * sets the patron's localized name as the hover text.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Game
{
    internal class PatronIconDisplay : MonoBehaviour
    {
        [SerializeField]
        private Image avatar = null;

        [SerializeField]
        private HoverTextDispatcher hover = null;

        #region Unity Lifecycle

        private void Awake()
        {
            // UpdateDisplay writes to both references without checking them.
            Assertion.AssertNotNull(avatar);
            Assertion.AssertNotNull(hover);
        }

        #endregion

        #region Public Methods

        public void UpdateDisplay(PatronViewModel patron)
        {
            avatar.sprite = SpritePool.ResolveSprite("GetSmallCharacterAvatarSprite", patron.AvatarId);
            hover.ExplicitText = patron.LocalizedName;
        }

        #endregion
    }
}
