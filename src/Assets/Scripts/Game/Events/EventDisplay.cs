/*
 * Base for event window widgets that redraw themselves when UpdateDisplay is called.
 */
using UnityEngine;

namespace Game
{
	internal abstract class EventDisplay : MonoBehaviour
	{
		public abstract void UpdateDisplay();
	}
}
