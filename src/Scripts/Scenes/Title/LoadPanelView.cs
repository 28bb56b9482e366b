/*
 * The title-screen panel for loading and deleting saves. Start builds one row per save slot, and
 * the input field holds the name of the selected save. A three-state machine (Idle, FadeOut, Load)
 * fades in a cover with input blocked, then closes the title and dispatches LOAD_GAME. It goes
 * back to Idle when GAME_SETUP_FINISHED arrives during Load. Deleting goes through a confirmation
 * modal, then DELETE_LOAD, then PROCESS_DELETE_SAVE. The machine only advances because Update
 * ticks it every frame.
 */
using Common;
using Common.Fsm;
using Common.Signal;
using Game;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LoadPanelView : LoadPanelViewViewBase
{
	[SerializeField]
	private PersistenceItemRow persistenceItem;
	[SerializeField]
	private InputField inputField;
	[SerializeField]
	private Transform itemRoot;
	[SerializeField]
	private ToggleGroup toggleGroup;
	[SerializeField]
	private Image fadeCover;
	[SerializeField]
	private ScrollRect scrollRect;
	[SerializeField]
	private string loadingInputLayerName;

	private int saveSlotIndex;

	private List<PersistenceItemRow> items = new List<PersistenceItemRow>();

	private const string IDLE = "Idle";
	private const string PLAY = "Play";
	private const string FINISHED = "Finished";

	/// <summary>
	/// The row container's height is this times the row count; for example, 5 rows give 180.
	/// </summary>
	private const float ITEM_ROW_HEIGHT = 36f;

	private const string MODAL_DELETE_TITLE = "Delete";
	private const string MODAL_DELETE_MESSAGE = "DeleteConfirm";

	private Fsm fsm = new Fsm("LoadPanelViewTransition");
	private FsmState load;

	/// <summary>
	/// Fully transparent, so the cover is invisible while Idle.
	/// </summary>
	private static readonly Color TRANSPARENT_BLACK = ColorUtils.NewColor(0, 0, 0, 0);

	public override void Awake()
	{
		base.Awake();

		Assertion.AssertNotNull(fadeCover);
		Assertion.AssertNotEmpty(loadingInputLayerName);

		// The machine is built and started before any listener can send it events.
		PrepareFsm();

		//LISTENERS
		GameSignals.OPEN_LOAD_PANEL.AddListener(OnOpenLoadPanel);
		GameSignals.CLOSE_LOAD_PANEL.AddListener(OnCloseLoadPanel);
		GameSignals.SELECT_SAVE_SLOT.AddListener(OnSelectSaveSlot);
		GameSignals.GAME_SETUP_FINISHED.AddListener(OnSetupFinished);
		GameSignals.PROCESS_SAVE.AddListener(OnProcessSave);
		GameSignals.DELETE_LOAD.AddListener(OnDeleteLoad);
		GameSignals.PROCESS_DELETE_SAVE.AddListener(OnProcessDelete);
    }

	public override void OnDestroy()
	{
		base.OnDestroy();

		//LISTENERS
		GameSignals.OPEN_LOAD_PANEL.RemoveListener(OnOpenLoadPanel);
		GameSignals.CLOSE_LOAD_PANEL.RemoveListener(OnCloseLoadPanel);
		GameSignals.SELECT_SAVE_SLOT.RemoveListener(OnSelectSaveSlot);
		GameSignals.GAME_SETUP_FINISHED.RemoveListener(OnSetupFinished);
		GameSignals.PROCESS_SAVE.RemoveListener(OnProcessSave);
		GameSignals.DELETE_LOAD.RemoveListener(OnDeleteLoad);
		GameSignals.PROCESS_DELETE_SAVE.RemoveListener(OnProcessDelete);

	}

	public override void Start()
	{
		base.Start();
		InitializeItems();
	}

	private void PrepareFsm()
	{
		//States
		var idle = fsm.AddState(IDLE);
		var fadeOut = fsm.AddState("FadeOut");
		load = fsm.AddState("Load");

		//Actions
		idle.AddAction(new FsmDelegateAction(idle, (FsmState owner) =>
		{
			// Idle's action hides the cover and lets clicks pass through it.
			fadeCover.raycastTarget = false;
			fadeCover.color = TRANSPARENT_BLACK;
		}));

		fadeOut.AddAction(new FsmDelegateAction(fadeOut, (FsmState owner) =>
		{
			// FadeOut pushes the loading input layer and fades the cover to opaque over one
			// second. When the tween completes, it sends FINISHED, which moves to Load.
			InputLayerUtils.PushInputLayer(loadingInputLayerName);
			fadeCover.raycastTarget = true;
			LeanTween.alpha(fadeCover.rectTransform, 1f, 1f).setEase(LeanTweenType.easeOutQuad).setOnComplete(() =>
			{
				owner.SendEvent(FINISHED);
			});
		}));

		load.AddAction(new FsmDelegateAction(load, (FsmState owner) =>
		{
			// This pops the layer pushed in FadeOut, so the two stay paired. The machine then
			// stays in Load until OnSetupFinished sends FINISHED.
			InputLayerUtils.PopInputLayer(loadingInputLayerName);
			BeginLoadSequence();
		}));

		//Transitions
		idle.AddTransition(PLAY, fadeOut);
		fadeOut.AddTransition(FINISHED, load);
		load.AddTransition(FINISHED, idle);

		fsm.Start(IDLE);
	}

	public override void Update()
	{
		base.Update();
		fsm.Update();
	}

	private void OnSetupFinished(ISignalParameters parameters)
	{
		// GAME_SETUP_FINISHED is ignored unless a load started here is in progress.
		if (fsm.GetCurrentState() == load)
		{
			fsm.SendEvent(FINISHED);
		}
	}

	private void InitializeItems()
	{
		for (int i = 0; i < PersistenceManagerController.SlotCount; i++)
		{
			AddSlot(i);
		}
	}

	private void AddSlot(int index)
	{
		var instance = Instantiate<PersistenceItemRow>(persistenceItem);
		instance.transform.SetParent(itemRoot);
		instance.transform.localScale = Vector3.one;

		// The row gets the input field's current text as its starting name.
		instance.UpdateDisplay(index, inputField.text);
		items.Add(instance);

		// The row prefab must have a Toggle. Joining the group lets rows act as a single
		// selection.
		var toggle = instance.GetComponent<Toggle>();
		toggle.group = toggleGroup;
	}

	private void OnProcessSave(ISignalParameters parameters)
	{
		// The added row can push the count above SlotCount; UpdateDisplay then trims it.
		AddSlot(0);
		OnOpenLoadPanel(parameters);
	}

	private void OnDeleteLoad(ISignalParameters parameters)
	{
		// With no rows there is nothing to delete, and the modal is left open.
		if (items == null || items.Count <= 0)
		{
			return;
		}

		var name = inputField.text;
		var savedIndex = GetIndexByName(name);
		// The name is read before the field is cleared, then sent as the "Name" parameter.
		inputField.text = string.Empty;

		var signal = GameSignals.PROCESS_DELETE_SAVE;
		signal.ClearParameters();
		signal.AddParameter("Name", name);
		signal.Dispatch();

		GameSignals.CLOSE_MODAL_MESSAGE.Dispatch();
	}

	private void OnProcessDelete(ISignalParameters parameters)
	{
		var name = parameters.GetParameter("Name").ToString();
		PersistenceManagerController.DeleteSave(name);

		UpdateDisplay();
	}

	/// <summary>
	/// Returns the index of the first row whose fileName matches, or -1 if none does.
	/// </summary>
	private int GetIndexByName(string name)
	{
		for (int i = 0; i < items.Count; i++)
		{
			if (items[i].fileName.Equals(name))
			{
				return i;
			}
		}

		Assertion.Assert(true, "Cannot find file row.");
		return -1;
	}

	private void OnOpenLoadPanel(ISignalParameters parameters)
	{
		inputField.text = string.Empty;

		UpdateDisplay();
	}

	private void UpdateDisplay()
	{
		// When the row count equals SlotCount, every row is shown and renamed from its slot. If
		// the count is larger, the extra rows are hidden and removed, then the method calls itself
		// to refresh. For example, SlotCount 5 with 6 rows removes row 0 and then refreshes 5
		// rows. If the count is smaller, no row is refreshed, but the height is still set.
		if (items.Count == PersistenceManagerController.SlotCount)
		{
			for (int i = 0; i < items.Count; i++)
			{
				items[i].Show();
				items[i].UpdateDisplay(i, PersistenceManagerController.GetName(i));
			}
		}
		else if (items.Count > PersistenceManagerController.SlotCount)
		{
			var difference = items.Count - PersistenceManagerController.SlotCount;
			for (int i = 0; i < difference; i++)
			{
				items[i].Hide();
				items.RemoveAt(i);
			}
			UpdateDisplay();
		}

		var rectTransform = itemRoot as RectTransform;
		rectTransform.sizeDelta = new Vector2(rectTransform.sizeDelta.x, ITEM_ROW_HEIGHT * items.Count);

		// With the default bottom-to-top scrollbar direction, a value of 1 scrolls the list to its
		// top.
		scrollRect.verticalScrollbar.value = 1f;
	}

	private void OnCloseLoadPanel(ISignalParameters parameters)
	{
		toggleGroup.SetAllTogglesOff();
		for (int i = 0; i < items.Count; i++)
		{
			items[i].Hide();
		}
	}

	private void OnSelectSaveSlot(ISignalParameters parameters)
	{
		var name = parameters.GetParameter("Name").ToString();
		// The cast to int throws unless "Index" holds a boxed int.
		var index = (int)parameters.GetParameter("Index");

		inputField.text = name;
		saveSlotIndex = index;
	}

	public void DoLoad()
	{
		var name = inputField.text;

		// Nothing happens unless a save with the typed name exists. Closing the panel and issuing
		// the load come before PLAY starts the fade.
		if (PersistenceManagerController.HasFile(name))
		{
			GameSignals.CLOSE_LOAD_PANEL.Dispatch();
			GameSignals.ENABLE_NORMAL_MODE.Dispatch();

			ExecuteLoad(name);

			fsm.SendEvent(PLAY);
		}

	}

	public void DoDelete()
	{
		if (!PersistenceManagerController.HasFile(inputField.text))
		{
			return;
		}

		var showSignal = GameSignals.SHOW_MODAL_MESSAGE;
		showSignal.ClearParameters();
		showSignal.AddParameter("Title", LocalizationCenter.GetTranslation(MODAL_DELETE_TITLE));
		showSignal.AddParameter("Message", LocalizationCenter.GetTranslation(MODAL_DELETE_MESSAGE));
		// The modal's choices are signal names: DELETE_LOAD confirms the delete and
		// CLOSE_MODAL_MESSAGE cancels it.
		showSignal.AddParameter("ModalChoice1", GameSignals.DELETE_LOAD.Name);
		showSignal.AddParameter("ModalChoice2", GameSignals.CLOSE_MODAL_MESSAGE.Name);
		showSignal.Dispatch();
	}

	private void BeginLoadSequence()
    {
		GameSignals.CLOSE_TITLE_SCREEN.Dispatch();
		// LoadSetupView handles LOAD_GAME and starts the reset-and-setup sequence.
		GameSignals.LOAD_GAME.Dispatch();
	}
}
