/*
 * Shows a patron's avatar, the patron's name on hover, a relationship value and the effect text
 * for that value, and can animate the value toward a new number. Every change, direct or tweened,
 * goes through UpdateRelationshipValue. That method clamps the value to 0..100 and rewrites both
 * labels only when the shown number changes. displayValue is the one record of what is on screen,
 * and animations start from it.
 */
using Common;
using UnityEngine;
using UnityEngine.UI;

namespace Game
{
    internal class PatronRelationshipDisplay : MonoBehaviour
    {
        [SerializeField]
        private Image avatarImage = null;

        [SerializeField]
        private HoverTextDispatcher hoverText = null;

        [SerializeField]
        private Text relationshipLabel = null;

        [SerializeField]
        private Text effectLabel = null;

        [SerializeField]
        private float relationshipAnimationSpeed = 10.0f;

        [SerializeField]
        private string spriteQueryId = "GetSmallCharacterAvatarSprite";

        /// <summary>
        /// Last value written to the labels; -1 means nothing has been shown yet.
        /// </summary>
        private int displayValue;
        /// <summary>
        /// Kept from the last UpdateDisplay so tween frames can resolve effect text without the
        /// view model.
        /// </summary>
        private PatronType patronType;

        #region Unity Lifecycle      

        private void Awake()
        {
            Assertion.AssertNotNull(avatarImage);
            Assertion.AssertNotEmpty(spriteQueryId);
            Assertion.AssertNotNull(relationshipLabel);
            Assertion.AssertNotNull(effectLabel);
        }           

        #endregion

        #region Public Methods

        public void UpdateDisplay(PatronViewModel patron, string candidateId)
        {
            var relationship = patron.FindRelationship(candidateId);
            UpdateDisplay(patron, candidateId, relationship.Value);
        }

        public void UpdateDisplay(PatronViewModel patron, string candidateId, int relationshipValue)
        {
            patronType = patron.Type;
            avatarImage.sprite = SpritePool.ResolveSprite(spriteQueryId, patron.AvatarId);
            hoverText.ExplicitText = patron.LocalizedName;
            // -1 lies outside the clamped range 0..100, so the next call always writes the labels,
            // even when the value equals the one shown before.
            displayValue = -1;
            UpdateRelationshipValue(relationshipValue);
        }

        public void AnimateRelationshipValue(int newValue)
        {
            // Duration scales with distance: going from 40 to 70 at the default speed of 10 takes
            // 3 seconds, and equal values give 0.
            float duration = Mathf.Abs(newValue - displayValue) / relationshipAnimationSpeed;
            AnimateRelationshipValue(newValue, duration);
        }

        public void AnimateRelationshipValue(int newValue, float duration)
        {
            // The tween starts from the value on screen, so a call right after UpdateDisplay
            // animates from the value set there.
            LeanTween.value(gameObject, OnTweenUpdate,
                displayValue, newValue, duration).setEase(LeanTweenType.easeOutQuad);
        }

        #endregion

        #region Helper Methods

        private void OnTweenUpdate(float tweenValue)
        {
            // The cast truncates toward zero, so 69.9 shows as 69 until the tween reaches 70.
            UpdateRelationshipValue((int)tweenValue);
        }

        private void UpdateRelationshipValue(int value)
        {
            // For example, 120 shows as 100 and -5 as 0. The early return then skips rebuilding
            // the effect text when consecutive frames truncate to the same number.
            var clampedValue = Mathf.Clamp(value, 0, 100);
            if (displayValue == clampedValue)
            {
                return;
            }

            displayValue = clampedValue;
            relationshipLabel.text = displayValue.ToString();
            effectLabel.text = PatronUtils.ResolveEffectText(patronType, displayValue);
        }

        #endregion
    }
}
