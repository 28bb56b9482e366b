/*
 * One serialized cursor option: the id MousePointer looks it up by, the texture to show, and the
 * hotspot offset passed to Cursor.SetCursor. The hotspot defaults to (0, 0), the texture's
 * top-left corner.
 */
using System;
using UnityEngine;

namespace Game
{
	[Serializable]
	internal class MousePointerData
	{
		[SerializeField]
		private string id;
		[SerializeField]
		private Texture2D texture;
		[SerializeField]
		private Vector2 hotspot = new Vector2(0, 0);

		public string Id
		{
			get { return id; }
		}
		public Texture2D Texture
		{
			get { return texture; }
		}
		public Vector2 Hotspot
		{
			get { return hotspot; }
		}
	}
}
