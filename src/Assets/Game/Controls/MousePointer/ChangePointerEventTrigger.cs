/*
 * Makes a UI element change the mouse cursor. Hovering over or selecting the element sends its
 * configured cursor id; leaving or deselecting it sends the normal id. Both go through the shared
 * change-pointer signal that MousePointer listens to.
 */
using Common.Signal;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Game
{
	internal class ChangePointerEventTrigger : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler, ISelectHandler, IDeselectHandler
	{
		[SerializeField]
		private string pointerId = MousePointer.INTERACTABLE;

		private void Awake()
		{
			Assertion.AssertNotEmpty(pointerId);
		}

		public void OnPointerEnter(PointerEventData eventData)
		{
			DispatchSignal(pointerId);
		}

		public void OnPointerExit(PointerEventData eventData)
		{
			DispatchSignal(MousePointer.NORMAL);
		}

		public void OnSelect(BaseEventData eventData)
		{
			DispatchSignal(pointerId);
		}

		public void OnDeselect(BaseEventData eventData)
		{
			DispatchSignal(MousePointer.NORMAL);
		}

		private void DispatchSignal(string id)
		{
			// The signal object is shared, so its parameters are cleared before Id is added;
			// otherwise values from an earlier dispatch would carry over.
			Signal signal = GameSignals.CHANGE_POINTER;
			signal.ClearParameters();
			signal.AddParameter("Id", id);
			signal.Dispatch();
		}
	}
}
