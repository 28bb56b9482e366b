using System.Collections.Generic;
using Common;
using UnityEngine;
using UnityEngine.UI;

namespace Game
{
    /// <summary>
    /// A row of images (e.g. the avatars of the staff in a district). Each AddImage shows one more copy
    /// of the image template with the named sprite from the SpritePool of spriteQueryId; Clear hides them all.
    /// </summary>
    public class ImageSeriesDisplay : MonoBehaviour
    {
        [SerializeField]
        private Image imageTemplate;

        [SerializeField]
        private Transform imagesParent;

        [SerializeField]
        private string spriteQueryId;

        private readonly List<Image> images = new List<Image>();
        private int shownCount;

        private void Awake()
        {
            Assertion.AssertNotNull(imageTemplate);
            Assertion.AssertNotNull(imagesParent);
            Assertion.AssertNotEmpty(spriteQueryId);

            imageTemplate.gameObject.SetActive(false);
        }

        public void Clear()
        {
            for (int i = 0; i < images.Count; i++)
            {
                images[i].gameObject.SetActive(false);
            }
            shownCount = 0;
        }

        public void AddImage(string spriteName)
        {
            if (shownCount == images.Count)
            {
                Image copy = Instantiate(imageTemplate);
                copy.transform.SetParent(imagesParent, false);
                images.Add(copy);
            }

            Image image = images[shownCount];
            image.sprite = SpritePool.ResolveSprite(spriteQueryId, spriteName);
            image.gameObject.SetActive(true);
            shownCount++;
        }
    }
}
