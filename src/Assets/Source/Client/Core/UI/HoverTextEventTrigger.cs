using UnityEngine;
using UnityEngine.EventSystems;

namespace Game
{
	/// <summary>
	/// Behaviour that raises signals to trigger hover texts based on the
	/// mouse is hovering over this GameObject. 
	/// </summary>
	/// <remarks>
	/// Requires an associated HoverTextDispatcher component.
	/// </remarks>
	[RequireComponent(typeof(HoverTextDispatcher))]
	internal class HoverTextEventTrigger : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler, ISelectHandler, IDeselectHandler
	{
		/// <summary>
		/// The dispatcher of hover text signals.
		/// </summary>
		private HoverTextDispatcher dispatcher;
		
		/// <summary>
		/// Prepares the behaviour before execution.
		/// </summary>
		private void Awake()
		{
			// RequireComponent keeps a dispatcher on this GameObject, so it is fetched here
			// instead of serialized.
			dispatcher = GetComponent<HoverTextDispatcher>();
			Assertion.AssertNotNull(dispatcher);
		}

		#region ### INTERFACES ###

		/// <summary>
		/// Opens the panel.
		/// </summary>
		/// <param name="eventData">Event data.</param>
		public void OnPointerEnter(PointerEventData eventData) {
			// Pointer and selection events make the same calls, so keyboard or gamepad navigation
			// shows the same text as hovering.
			dispatcher.OnEnter();
		}
		
		/// <summary>
		/// Closes the panel.
		/// </summary>
		/// <param name="eventData">Event data.</param>
		public void OnPointerExit(PointerEventData eventData) {
			dispatcher.OnExit();
		}

		/// <summary>
		/// Opens the panel.
		/// </summary>
		/// <param name="eventData">Event data.</param>
		public void OnSelect(BaseEventData eventData) {
			dispatcher.OnEnter();
		}

		/// <summary>
		/// Closes the panel.
		/// </summary>
		/// <param name="eventData">Event data.</param>
		public void OnDeselect(BaseEventData eventData) {
			// Every exit or deselect dispatches a close, even without a prior enter.
			dispatcher.OnExit();
		}

		#endregion ### INTERFACES ###
	}
}
