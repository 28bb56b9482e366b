using UnityEngine;
using UnityEngine.UI;

namespace Game
{
	/// <summary> Handler for Action Portrait. </summary>
	class ActionPortraitDisplay : MonoBehaviour
	{
		#region Serialized Unity Inspector Fields
		[SerializeField] private Image icon;
		[SerializeField] private HoverTextDispatcher hoverText;
		#endregion

		#region Unity Methods
		void Awake()
		{
			Assertion.AssertNotNull(icon);
			Assertion.AssertNotNull(hoverText);
		}
		#endregion

		#region Public Methods
		/// <summary> Update the action portrait. </summary>
		/// <param name="actionId"> Id of the action. </param>
		public void UpdateDisplay(string actionId)
		{
			// The same actionId is used both as the sprite key and as the hover text id.
			icon.sprite = SpritePool.ResolveSprite("GetActionSprite", actionId);
			hoverText.TextId = actionId;
		}
		#endregion
	}
}
