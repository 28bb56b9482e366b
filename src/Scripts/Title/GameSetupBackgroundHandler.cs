/*
 * Swaps the sprite on a renderer when a CHANGE_SETUP_BACKGROUND signal names a background. Awake
 * copies the serialized name and sprite pairs into a dictionary and subscribes to the signal, and
 * OnDestroy unsubscribes.
 */
using System.Collections.Generic;
using Common;
using Common.Signal;
using UnityEngine;

namespace Game
{
    class GameSetupBackgroundHandler : MonoBehaviour
    {
        [SerializeField]
        private SpriteRenderer spriteRenderer;

        [SerializeField]
        private NamedSprite[] backgrounds;

        private Dictionary<string, Sprite> spriteMap = new Dictionary<string, Sprite>();

        private void Awake()
        {
            Assertion.AssertNotNull(spriteRenderer);
            Assertion.Assert(backgrounds.Length > 0);

            // Build dictionary to get more performance on initializing and changing sprites frequently.
            for (int i = 0; i < backgrounds.Length; i++)
            {
                NamedSprite namedSprite = backgrounds[i];
                // The indexer assignment is used, so a duplicate name keeps the last sprite
                // instead of throwing.
                spriteMap[namedSprite.Name] = namedSprite.Value;
            }

            GameSignals.CHANGE_SETUP_BACKGROUND.AddListener(ChangeBackground);
        }

        private void OnDestroy()
        {
            GameSignals.CHANGE_SETUP_BACKGROUND.RemoveListener(ChangeBackground);
        }

        private void ChangeBackground(ISignalParameters parameters)
        {
            // A missing or non-string Name gives null here, and a null key makes TryGetValue throw
            // an ArgumentNullException.
            string name = parameters.GetParameter("Name") as string;
            Sprite sprite = null;
            // For an unknown name the assertion receives false, sprite stays null, and the
            // renderer is left without a sprite.
            Assertion.Assert(spriteMap.TryGetValue(name, out sprite), "Can't find background sprite for " + name);
            spriteRenderer.sprite = sprite;
        }
    }
}
