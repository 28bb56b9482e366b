/*
 * Controls the hardware cursor image. Awake indexes the serialized pointer entries by id, shows
 * the Normal cursor, and subscribes through the SignalIntegrityHandler on the same object.
 * CHANGE_POINTER switches to the id carried in its Id parameter, while a long list of close,
 * minimize and start signals all reset the cursor to Normal. Every change goes through SetCursor,
 * so each id used anywhere needs a matching entry in pointers.
 */
using System.Collections.Generic;
using Common.Signal;
using UnityEngine;

namespace Game
{
	internal class MousePointer : MonoBehaviour
	{
		[SerializeField]
		private MousePointerData[] pointers;

		/// <summary>
		/// Ids looked up in pointerMap; the pointers array needs entries with these ids.
		/// </summary>
		public const string NORMAL = "Normal";
		public const string INTERACTABLE = "Interactable";

		private readonly static Vector2 HOTSPOT = new Vector2(0, 0);

		/// <summary>
		/// Filled once in Awake; when two entries share an id, the later one in the array wins.
		/// </summary>
		private Dictionary<string, MousePointerData> pointerMap = new Dictionary<string, MousePointerData>();
		private SignalIntegrityHandler signalIntegrity;

		private void Awake()
		{
			for (int i = 0; i < pointers.Length; i++)
			{
				pointerMap[pointers[i].Id] = pointers[i];
			}
			// Runs after the map is built, so a missing Normal entry fails here at startup.
			SetCursor(NORMAL);

			// GetComponent needs a SignalIntegrityHandler on this same GameObject for the Add
			// calls below to work.
			signalIntegrity = GetComponent<SignalIntegrityHandler>();
			signalIntegrity.Add(GameSignals.CHANGE_POINTER, ChangePointer);
			// Each of these signals resets the cursor, so a hovered control that disappears along
			// with its panel does not leave the interactable cursor on screen.
			AddChangeToNormalSignal(GameSignals.CHANGE_POINTER_TO_NORMAL);
			AddChangeToNormalSignal(GameSignals.CLOSE_ACHIEVEMENTS_PANEL);
			AddChangeToNormalSignal(GameSignals.CLOSE_BLOCKADE_ACTION_PANEL);
			AddChangeToNormalSignal(GameSignals.CLOSE_BRIBE_ACTION_PANEL);
			AddChangeToNormalSignal(GameSignals.CLOSE_BRIBE_ACTION_PANEL_ON_EXECUTE);
			AddChangeToNormalSignal(GameSignals.CLOSE_CAMPAIGN_ACTION_PANEL);
			AddChangeToNormalSignal(GameSignals.CLOSE_CANDIDATE_SELECTION_SETUP);
			AddChangeToNormalSignal(GameSignals.CLOSE_DIFFICULTY_SETUP);
			AddChangeToNormalSignal(GameSignals.CLOSE_DISTRICT_INFO_PANEL);
			AddChangeToNormalSignal(GameSignals.CLOSE_EXPEL_ACTION_PANEL);
			AddChangeToNormalSignal(GameSignals.CLOSE_FABRICATE_ACTION_PANEL);
			AddChangeToNormalSignal(GameSignals.CLOSE_GAME_MENU);
			AddChangeToNormalSignal(GameSignals.CLOSE_GIFT_ACTION_PANEL);
			AddChangeToNormalSignal(GameSignals.CLOSE_INSPIRE_ACTION_PANEL);
			AddChangeToNormalSignal(GameSignals.CLOSE_LOAD_PANEL);
			AddChangeToNormalSignal(GameSignals.CLOSE_MAIN_INFO_GRID);
			AddChangeToNormalSignal(GameSignals.CLOSE_MAP_SELECTION_SETUP);
			AddChangeToNormalSignal(GameSignals.CLOSE_MODAL_MESSAGE);
			AddChangeToNormalSignal(GameSignals.CLOSE_PEOPLE_POWER_PANEL);
			AddChangeToNormalSignal(GameSignals.CLOSE_PLATFORM_SELECTION_SETUP);
			AddChangeToNormalSignal(GameSignals.CLOSE_RAISE_FUNDS_ACTION_PANEL);
			AddChangeToNormalSignal(GameSignals.CLOSE_RALLY_ACTION_PANEL);
			AddChangeToNormalSignal(GameSignals.CLOSE_REPLACE_STAFF_PANEL);
			AddChangeToNormalSignal(GameSignals.CLOSE_REPORT_ACTION_PANEL);
			AddChangeToNormalSignal(GameSignals.CLOSE_SAVE_LOAD_MENU);
			AddChangeToNormalSignal(GameSignals.CLOSE_SAVE_PANEL);
			AddChangeToNormalSignal(GameSignals.CLOSE_SETTLE_ACTION_PANEL);
			AddChangeToNormalSignal(GameSignals.CLOSE_STAFF_SALARY_PANEL);
			AddChangeToNormalSignal(GameSignals.CLOSE_STAFF_SELECTION_SETUP);
			AddChangeToNormalSignal(GameSignals.CLOSE_TERRORIZE_ACTION_PANEL);
			AddChangeToNormalSignal(GameSignals.CLOSE_TITLE_SCREEN);
			AddChangeToNormalSignal(GameSignals.CLOSE_TUTORIAL);
			AddChangeToNormalSignal(GameSignals.CLOSE_TUTORIAL_ENCYCLOPEDIA_SCREEN);
			AddChangeToNormalSignal(GameSignals.CLOSE_WEEKEND_REPORT);
			AddChangeToNormalSignal(GameSignals.MINIMIZE_EVENT_WINDOW);
			AddChangeToNormalSignal(GameSignals.REQUEST_QUICK_PLAY);
			AddChangeToNormalSignal(GameSignals.START_NEW_GAME);
		}

		private void AddChangeToNormalSignal(Signal signal)
		{
			signalIntegrity.Add(signal, ChangeToNormal);
		}

		private void SetCursor(string pointerId)
		{
			// The dictionary indexer throws KeyNotFoundException for an id that has no entry.
			MousePointerData data = pointerMap[pointerId];
			// CursorMode.Auto lets the platform use a hardware cursor where it supports one.
			Cursor.SetCursor(data.Texture, data.Hotspot, CursorMode.Auto);
		}

		private void ChangePointer(ISignalParameters parameters)
		{
			// The Id parameter is the one that ChangePointerEventTrigger adds before dispatching.
			string pointerId = parameters.GetParameter("Id") as string;
			SetCursor(pointerId);
		}

		private void ChangeToNormal(ISignalParameters parameters)
		{
			SetCursor(NORMAL);
		}
	}
}
