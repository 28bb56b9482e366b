/*
 * Button placed in the world GUI layer that opens the event window. It starts hidden, is shown at
 * a district island's event position on SHOW_EVENT_BUTTON, and is hidden again on
 * HIDE_EVENT_BUTTON or GAME_SETUP_FINISHED. A touch released inside its bounds dispatches
 * OPEN_EVENT_WINDOW only while it is shown.
 */
using Common;
using Common.Signal;
using UnityEngine;

namespace Game
{
	[RequireComponent(typeof(BoundedTouchRoutines))]
	internal class EventOpenerButton : MonoBehaviour  
	{
		/// <summary>
		/// Hiding deactivates the view, moves the button to this distant point and clears
		/// interactable, so touches do nothing.
		/// </summary>
		private static readonly Vector3 HIDDEN_POSITION = new Vector3(1000, 1000, 0);

		[SerializeField]
		private GameObject view; 

		private Transform cachedTransform;
		private bool interactable;

		private void Awake()
		{
			Assertion.AssertNotNull(view);

			BoundedTouchRoutines continueTouchHandler = GetComponent<BoundedTouchRoutines>();
			continueTouchHandler.AddTouchReleasedInsideAction(delegate() 
	           {
					if (interactable)
					{
						GameSignals.OPEN_EVENT_WINDOW.Dispatch();
					}
			   });

			// cachedTransform must be assigned before Hide, which moves it.
			cachedTransform = transform;

			Hide();

			GameSignals.GAME_SETUP_FINISHED.AddListener(Hide);
			GameSignals.SHOW_EVENT_BUTTON.AddListener(ShowOnDistrict);
			GameSignals.HIDE_EVENT_BUTTON.AddListener(Hide);
		}

		private void OnDestroy()
		{
			GameSignals.GAME_SETUP_FINISHED.RemoveListener(Hide);
			GameSignals.SHOW_EVENT_BUTTON.RemoveListener(ShowOnDistrict);
			GameSignals.HIDE_EVENT_BUTTON.RemoveListener(Hide);
		}

		private void Start()
		{	
			// Registers this object's InputLayerElement with the world GUI layer; this runs in
			// Start, after Awake.
			Signal signal = GameSignals.ADD_WORLD_GUI_LAYER_ELEMENT;
			signal.ClearParameters();
			signal.AddParameter("InputLayerElement", GetComponent<InputLayerElement>());
			signal.Dispatch();
		}

		private void Hide()
		{
			view.Deactivate();
			interactable = false;
			cachedTransform.position = HIDDEN_POSITION;
		}

		private void ShowOnDistrict(ISignalParameters parameters)
		{
			string districtId = parameters.GetParameter("DistrictId") as string;
			// The island is looked up from the DistrictId signal parameter, and the button moves
			// to its EventPosition.
			DistrictIslandView island = CoreUtils.GetDistrictIslandView(districtId);
			cachedTransform.position = island.EventPosition;
			view.Activate();
			interactable = true;
		}

		/// <summary>
		/// Parameter-taking form of Hide, for listeners that receive signal parameters.
		/// </summary>
		private void Hide(ISignalParameters parameters)
		{
			Hide();
		}
	}
}
