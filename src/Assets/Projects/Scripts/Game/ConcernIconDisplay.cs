/*
 * Sets a concern's icon sprite from SpritePool and its hover text id. The id is the concern name
 * under the Concerns/ prefix, and the isOn overload also swaps in a grayscale material for
 * inactive concerns.
 */
using UnityEngine;
using UnityEngine.UI;
using Common.Query;

namespace Game
{
    public class ConcernIconDisplay : MonoBehaviour
    {
        [SerializeField]
        private Image icon;

        [SerializeField]
        private HoverTextDispatcher hoverDispatcher;

        [SerializeField]
        private Material grayscale;

        private void Awake()
        {
            Assertion.AssertNotNull(icon);
            Assertion.AssertNotNull(hoverDispatcher);
        }

        /// <summary>
        /// Uses the sprite keyed Unknown and sets a null TextId, so no concern text is linked to
        /// the hover.
        /// </summary>
        public void DisplayAsEmpty()
        {
            Sprite iconSprite = SpritePool.ResolveSprite("GetIssueIconSprite", "Unknown");
            icon.sprite = iconSprite;

            hoverDispatcher.TextId = null;
        }

        public void UpdateDisplay(string concernName)
        {
            icon.sprite = SpritePool.ResolveSprite("GetIssueIconSprite", concernName);
            hoverDispatcher.TextId = "Concerns/" + concernName;
        }

        /// <summary>
        /// Off concerns are drawn with the grayscale material. On concerns reset the material to
        /// null, so the Image uses its default material.
        /// </summary>
        public void UpdateDisplay(string concernName, bool isOn)
        {
            icon.sprite = SpritePool.ResolveSprite("GetIssueIconSprite", concernName);
            // Only this overload needs grayscale, so it is checked here rather than in Awake.
            Assertion.AssertNotNull(grayscale);
            icon.material = isOn ? null : grayscale;
            hoverDispatcher.TextId = "Concerns/" + concernName;
        }
    }
}
