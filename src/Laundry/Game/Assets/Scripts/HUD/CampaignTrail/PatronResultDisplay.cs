/*
 * Feeds a patron and a candidate's perspective to a KapitanRelationshipDisplay and fills the
 * effect label from that candidate's relationship value with the patron. UpdateDisplay stores
 * patronType so that AnimateDisplay, which receives only numbers, can still resolve effect text.
 * AnimateDisplay therefore needs an earlier UpdateDisplay call.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Game
{
    /// <summary>
    /// Tug-of-war display for patron and an effect label to show how each patron affects the player's result
    /// </summary>
    internal class PatronResultDisplay : MonoBehaviour
    {
        [SerializeField]
        private KapitanRelationshipDisplay tugOfWarDisplay = null;

        [SerializeField]
        private Text effectLabel = null;

        /// <summary>
        /// Set by UpdateDisplay and read by UpdateEffectLabel, including during tweens.
        /// </summary>
        private PatronType patronType;

        #region Unity Lifecycle

        private void Awake()
        {
            Assertion.AssertNotNull(tugOfWarDisplay);
            Assertion.AssertNotNull(effectLabel);
        }

        #endregion

        #region Public Methods

        public void UpdateDisplay(PatronViewModel patron, CandidateViewModel candidatePerspective)
        {
            patronType = patron.Type;

            tugOfWarDisplay.UpdateDisplay(patron, candidatePerspective);
            var relationship = patron.FindRelationship(candidatePerspective.Identifier);
            UpdateEffectLabel(relationship.Value);
        }

        private void UpdateEffectLabel(int relationshipValue)
        {
            effectLabel.text = PatronUtils.ResolveEffectText(patronType, relationshipValue);
        }

        #endregion

        #region Animation

        public void AnimateDisplay(int from, int to, float duration)
        {
            LeanTween.value(gameObject, tweenValue =>
                {
                    // Each frame the tween value is truncated, so 55.7 becomes 55. The same
                    // integer goes to both the bar and the label, keeping them in step.
                    int value = (int)tweenValue;
                    tugOfWarDisplay.UpdateValue(value);
                    UpdateEffectLabel(value);
                },
            from, to, duration).setEase(LeanTweenType.easeOutQuad);
        }

        #endregion
    }
}
