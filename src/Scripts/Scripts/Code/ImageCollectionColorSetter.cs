/*
 * Paints every image in the array with the color of the set picked by name in Apply; both the
 * images and the sets are filled in through the inspector.
 */
using System;
using Common;
using UnityEngine;
using UnityEngine.UI;

namespace Game
{
	/// <summary>
	/// Colors a collection of images with one of several named colors (e.g. "FirstPlayer", "SecondPlayer").
	/// </summary>
	public class ImageCollectionColorSetter : MonoBehaviour
	{
		[Serializable]
		public class ColorSet
		{
			[SerializeField]
			private string id;

			[SerializeField]
			private Color color = Color.white;

			public string Id
			{
				get { return id; }
			}

			public Color Color
			{
				get { return color; }
			}
		}

		[SerializeField]
		private Image[] images;

		[SerializeField]
		private ColorSet[] colorSets;

		private void Awake()
		{
			// Both arrays must have entries, so Apply always has images to color and sets to pick
			// from.
			Assertion.Assert(images.Length > 0);
			Assertion.Assert(colorSets.Length > 0);
		}

		public void Apply(string setId)
		{
			for (int i = 0; i < colorSets.Length; i++)
			{
				// The first set whose Id equals setId wins; later sets with the same Id are never
				// reached.
				if (colorSets[i].Id == setId)
				{
					for (int j = 0; j < images.Length; j++)
					{
						images[j].color = colorSets[i].Color;
					}
					return;
				}
			}

			// Reached only when no set matched, and the images keep their colors.
			Assertion.Assert(false, "No color set named " + setId);
		}
	}
}
