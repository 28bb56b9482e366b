/*
 * Turns every action toggle off when TOGGLE_OFF_ALL_ACTIONS fires. The move toggle and all action
 * toggles are gathered from the ActionsPanelHandler once in Awake, so toggles added to the panel
 * afterwards are not affected.
 */
using Common.Signal;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Game
{
	/// <summary>
	/// Handler for Action Buttons.
	/// </summary>
	class ActionToggleButtonsHandler : MonoBehaviour
	{
		#region Private Instance Member Variables.
		[SerializeField]
		private ActionsPanelHandler actionsPanelHandler;
		List<Toggle> actionToggles = new List<Toggle>();
		#endregion

		#region Unity Methods
		void Awake()
		{
			Assertion.AssertNotNull(actionsPanelHandler);
			actionToggles.Add(actionsPanelHandler.MoveButton);

			Toggle[] actionActions = actionsPanelHandler.ActionButtons;
			for (int i = 0; i < actionActions.Length; ++i)
			{
				actionToggles.Add(actionActions[i]);
			}

			GameSignals.TOGGLE_OFF_ALL_ACTIONS.AddListener(ToggleAllOff);
		}

		void OnDestroy()
		{
			GameSignals.TOGGLE_OFF_ALL_ACTIONS.RemoveListener(ToggleAllOff);
		}
		#endregion

		#region Event Handler Methods
		void ToggleAllOff(ISignalParameters parameters)
		{
			for(int i = 0; i < actionToggles.Count; ++i)
			{
				// Setting isOn on a Unity Toggle raises its onValueChanged when the value changes,
				// so listeners on toggles that were on run here.
				actionToggles[i].isOn = false;
			}
		}
		#endregion
	}
}
