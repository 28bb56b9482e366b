using Common;
using UnityEngine;
using UnityEngine.UI;

namespace Game
{
    /// <summary>
    /// Shows an icon on an Image: a sprite given directly or one looked up by name in the SpritePool
    /// registered under spriteQueryId (e.g. staff avatars, patron avatars, district structures, actions).
    /// </summary>
    public class IconDisplay : MonoBehaviour
    {
        [SerializeField]
        private Image icon;

        [SerializeField]
        private string spriteQueryId;

        private void Awake()
        {
            Assertion.AssertNotNull(icon);
            Assertion.AssertNotEmpty(spriteQueryId);
        }

        public void UpdateDisplay(string spriteName)
        {
            icon.sprite = SpritePool.ResolveSprite(spriteQueryId, spriteName);
        }

        public void UpdateDisplay(Sprite sprite)
        {
            icon.sprite = sprite;
        }
    }
}
