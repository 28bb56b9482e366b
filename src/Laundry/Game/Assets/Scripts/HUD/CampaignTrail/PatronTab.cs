/*
 * Fills a tab with a patron's avatar, relationship value, effect text and hover text, and greys
 * the tab out when it is off. PatronUtils, in the same file, builds the effect strings shown here
 * and elsewhere. The three UpdateDisplay overloads narrow step by step to patron type, avatar id,
 * value and on flag, so callers without a view model can use the last one directly. Avatar, value
 * label, effect label and background are optional and skipped when unassigned; hoverText is
 * required. PatronUtils turns a value into rich text with an inline quad icon, and ChangeMaterial
 * greys that icon through the HyperText quad material.
 */
using Candlelight.UI;
using Common;
using UnityEngine;
using UnityEngine.UI;

namespace Game
{
	/// <summary>
	/// A tab displaying both the avatar of the patron and the player's relationship with them
	/// </summary>
    internal class PatronTab : MonoBehaviour
    {
        [SerializeField]
        private Image patronAvatar = null;

        [SerializeField]
        private Image relationshipBackground = null;

        [SerializeField]
        private Text relationshipValueLabel = null;

        [SerializeField]
        private Text effectLabel = null;

        [SerializeField]
        private Toggle toggle = null;

        [SerializeField]
        private HoverTextDispatcher hoverText = null;

        [SerializeField]
        private Material grayscale = null;

        /// <summary>
        /// Selects both the long or short hover text ids and the hover dispatcher's long or short
        /// mode.
        /// </summary>
        [SerializeField]
        private bool useLongMode = false;
	
		/// <summary>
		/// Relationship background tint for tabs that are on and off.
		/// </summary>
		private static Color32 GREEN = new Color32(0, 173, 0, 255);
		private static Color32 GREY = new Color32(105, 105, 105, 255);

        /// <summary>
        /// Hover text ids: the ones ending in Hover are used in long mode, and the shorter ones are
        /// used otherwise.
        /// </summary>
        private static readonly string INFLUENTIAL_PATRON_HOVER_TEXT = "InfluentialPatronHover";
        private static readonly string WEALTHY_PATRON_HOVER_TEXT = "WealthyPatronHover";
        private static readonly string POPULAR_PATRON_HOVER_TEXT = "PopularPatronHover";
        private static readonly string INFLUENTIAL_PATRON_SHORT_HOVER_TEXT = "InfluentialPatron";
        private static readonly string WEALTHY_PATRON_SHORT_HOVER_TEXT = "WealthyPatron";
        private static readonly string POPULAR_PATRON_SHORT_HOVER_TEXT = "PopularPatron";

        #region Unity Lifecycle

        private void Awake()
        {
            // Only hoverText is asserted, because UpdateDisplay writes to it without a null check.
            Assertion.AssertNotNull(hoverText);
        }

        #endregion

        #region Public Methods

        public void UpdateDisplay(PatronViewModel patron, string candidateId)
        {
            // With no flag given, the tab is shown as on.
            UpdateDisplay(patron, candidateId, true);
        }

        public void UpdateDisplay(PatronViewModel patron, string candidateId, bool isOn)
        {
            var relationshipViewModel = patron.FindRelationship(candidateId);
            UpdateDisplay(patron.Type, patron.AvatarId, relationshipViewModel.Value, isOn);
        }

        public void UpdateDisplay(PatronType patronType, string patronAvatar, int relationshipValue, bool isOn)
        {
            if(this.patronAvatar != null)
			{
				this.patronAvatar.sprite = SpritePool.ResolveSprite("GetSmallCharacterAvatarSprite", patronAvatar);
			}
			if(relationshipValueLabel != null)
            {
                relationshipValueLabel.text = relationshipValue.ToString();
            }
			if(effectLabel != null)
			{
				effectLabel.text = PatronUtils.ResolveEffectText(patronType, relationshipValue);
			}

            // An unknown patron type yields an empty id, which the check below replaces with the
            // type's localized name.
            hoverText.TextId = GetTextIdOfPatronType(patronType);
            if (useLongMode)
            {
                hoverText.ToggleLongMode();
            }
            else
            {
                hoverText.ToggleShortMode();
            }

            if (string.IsNullOrEmpty(hoverText.TextId))
            {
                hoverText.ExplicitText = PatronViewModel.ResolveLocalizedName(patronType);
            }

            // Applied last so the greyscale state matches the isOn passed in, whatever the tab
            // showed before.
            ChangeMaterial(isOn);
        }

        /// <summary>
        /// For example, Funds gives WealthyPatronHover in long mode and WealthyPatron in short
        /// mode; any other type gives an empty string.
        /// </summary>
        private string GetTextIdOfPatronType(PatronType patronType)
        {
            switch (patronType)
            {
                case PatronType.Influence:
                    return useLongMode ? INFLUENTIAL_PATRON_HOVER_TEXT : INFLUENTIAL_PATRON_SHORT_HOVER_TEXT;
                case PatronType.Funds:
                    return useLongMode ? WEALTHY_PATRON_HOVER_TEXT : WEALTHY_PATRON_SHORT_HOVER_TEXT;
                case PatronType.Popularity:
                    return useLongMode ? POPULAR_PATRON_HOVER_TEXT : POPULAR_PATRON_SHORT_HOVER_TEXT;
                default:
                    break;
            }
            return string.Empty;
        }
        #endregion
        #region Helpers

        /// <summary>
        /// A null material returns the avatar and the effect icons to their default rendering. A
        /// false flag swaps in the grayscale material and turns the background grey.
        /// </summary>
        public void ChangeMaterial(bool flag)
        {
            if(patronAvatar != null)
			{
				patronAvatar.material = flag ? null : grayscale;
			}
            if(effectLabel != null)
			{
				// The effect label must carry a HyperText component, whose quad material colors
				// the icons embedded in the effect text.
				var effectHyperText = effectLabel.GetComponent<HyperText>();
				effectHyperText.QuadMaterial = flag ? null : grayscale;
			}
            if(relationshipBackground != null)
			{
				relationshipBackground.color = flag ? GREEN : GREY;
			}
        }

        #endregion

        #region Icon Animation

        public void AnimateDisplay(PatronType type, int from, int to, float duration)
        {
            // The value label and effect text follow the tween frame by frame, truncated to
            // integers. Unlike UpdateDisplay, this leaves the avatar, hover text and materials
            // unchanged.
            LeanTween.value(gameObject, tweenValue =>
                {
                    int value = (int)tweenValue;
                    relationshipValueLabel.text = value.ToString();
                    if(effectLabel != null)
                    {
                        effectLabel.text = PatronUtils.ResolveEffectText(type, value);
                    }
                },
            from, to, duration).setEase(LeanTweenType.easeOutQuad);
        }

        #endregion

        #region Properties

        public bool IsOn
        {
            get
            {
                // A tab without a toggle always reports off.
                return toggle != null ? toggle.isOn : false;
            }
        }

        #endregion
    }

    #region Utility Methods

    /// <summary>
    /// Builds effect text for a patron's relationship value, choosing the format by patron type,
    /// and converts type names from text.
    /// </summary>
    public static class PatronUtils
    {
        public static string ResolveEffectText(DistrictViewModel district, PatronType type, string candidateId)
        {
            var patron = district.FindPatronByType(type);
            return ResolveEffectText(patron, candidateId);
        }

        public static string ResolveEffectText(PatronViewModel patron, string candidateId)
        {
            var value = patron.FindRelationship(candidateId).Value;
            return ResolveEffectText(patron.Type, value);
        }

        /// <summary>
        /// An unknown type hits the assertion and returns null.
        /// </summary>
        public static string ResolveEffectText(PatronType type, int relationshipValue)
        {
            switch (type)
            {
                case PatronType.Funds:
                    return ResolveFundsEffectText(relationshipValue);
                case PatronType.Influence:
                    return ResolveInfluenceEffectText(relationshipValue);
                case PatronType.Popularity:
                    return ResolvePopularityEffectText(relationshipValue);
                default:
                    break;
            }
            Assertion.Assert(false, "Can't resolve text for " + type);

            return null;
        }

        #region Helpers

        /// <summary>
        /// One entry per relationship level, indexed by level minus one; the table has ten entries,
        /// so levels 1 to 10 are expected.
        /// </summary>
        private static readonly string[] COMMAND_POINTS_PENALTIES_PER_LEVEL =
            { "+2", "+2", "+1", "+1", "+0", "+0", "-1", "-1", "-2", "-2" };

        private static string ResolveFundsEffectText(int value)
        {
            var effect = PatronViewModel.ResolveRaiseFundsEffect(value);
            // The signed percent is followed by HyperText markup: a link named AvailableFunds
            // wrapping a quad icon of class raisefunds.
            return effect.ToSignedPercentText() + " <a name=\"AvailableFunds\"><quad class=\"raisefunds\" /></a>";
        }

        private static string ResolveInfluenceEffectText(int value)
        {
            var effectLevel = PatronViewModel.ResolveRelationshipLevel(value);
            // Level 1 gives "+2", level 5 gives "+0" and level 10 gives "-2". A level below 1 or
            // above 10 indexes outside the table and throws.
            return COMMAND_POINTS_PENALTIES_PER_LEVEL[effectLevel-1] + " <a name=\"CommandPointsCost\"><quad class=\"commandcost\" /></a>";
        }

        private static string ResolvePopularityEffectText(int value)
        {
            var effect = PatronViewModel.ResolveReputationEffect(value);
            // Same pattern as funds, with the link and icon for the campaign result bonus.
            return effect.ToSignedPercentText() + " <a name=\"CandidateBonus/CampaignResult\"><quad class=\"campaign\" /></a>";
        }

        #endregion

        /// <summary>
        /// Matching is exact and case-sensitive; any other text fails the assertion and falls back
        /// to Popularity.
        /// </summary>
        public static PatronType ConvertToPatronType(string text)
        {
            switch (text)
            {
                case "Funds":
                    return PatronType.Funds;
                case "Influence":
                    return PatronType.Influence;
                case "Popularity":
                    return PatronType.Popularity;
                default:
                    break;
            }

            Assertion.Assert(false, "Can't convert to PatronType: " + text);
            return PatronType.Popularity;
        }
    }
    #endregion
}
