/*
 * Shows and hides the save panel on its open and close signals, and saves the game under the name
 * in the input field. Picking a slot only copies the slot's name into the field. DoSave then
 * either saves directly or, if a file of that name exists, raises a modal whose first choice
 * dispatches OVERWRITE_SAVE. OnOverwriteSave handles that signal: it closes the modal and saves
 * whatever the field holds at that moment.
 */
using Common;
using Common.Signal;
using Game;
using UnityEngine;
using UnityEngine.UI;

// In-game save: the name comes from the input field or a selected slot; an existing save is
// overwritten only after confirmation (OVERWRITE_SAVE).
public class SavePanelView : SavePanelViewViewBase
{
	[SerializeField]
	private GameObject root;
	[SerializeField]
	private InputField inputField;

	private const string MODAL_OVERWRITE_TITLE = "Overwrite";
	private const string MODAL_OVERWRITE_MESSAGE = "OverwriteConfirm";

	public override void Awake()
	{
		base.Awake();

		Assertion.AssertNotNull(root);
		Assertion.AssertNotNull(inputField);

		GameSignals.OPEN_SAVE_PANEL.AddListener(OnOpenSavePanel);
		GameSignals.CLOSE_SAVE_PANEL.AddListener(OnCloseSavePanel);
		GameSignals.SELECT_SAVE_SLOT.AddListener(OnSelectSaveSlot);
		GameSignals.OVERWRITE_SAVE.AddListener(OnOverwriteSave);
	}

	public override void OnDestroy()
	{
		base.OnDestroy();

		GameSignals.OPEN_SAVE_PANEL.RemoveListener(OnOpenSavePanel);
		GameSignals.CLOSE_SAVE_PANEL.RemoveListener(OnCloseSavePanel);
		GameSignals.SELECT_SAVE_SLOT.RemoveListener(OnSelectSaveSlot);
		GameSignals.OVERWRITE_SAVE.RemoveListener(OnOverwriteSave);
	}

	private void OnOpenSavePanel(ISignalParameters parameters)
	{
		// The field is cleared on each open, so the name from the last save is not offered again.
		inputField.text = string.Empty;
		root.SetActive(true);
	}

	private void OnCloseSavePanel(ISignalParameters parameters)
	{
		root.SetActive(false);
	}

	private void OnSelectSaveSlot(ISignalParameters parameters)
	{
		// This replaces any typed text; the slot's name becomes the one DoSave tests against
		// existing files.
		inputField.text = parameters.GetParameter("Name").ToString();
	}

	public void DoSave()
	{
		var name = inputField.text;
		if (string.IsNullOrEmpty(name))
		{
			return;
		}

		if (PersistenceManagerController.HasFile(name))
		{
			var showSignal = GameSignals.SHOW_MODAL_MESSAGE;
			showSignal.ClearParameters();
			showSignal.AddParameter("Title", LocalizationCenter.GetTranslation(MODAL_OVERWRITE_TITLE));
			showSignal.AddParameter("Message", LocalizationCenter.GetTranslation(MODAL_OVERWRITE_MESSAGE));
			// The choices are given as signal names. OVERWRITE_SAVE leads to OnOverwriteSave
			// below; the second choice names only CLOSE_MODAL_MESSAGE, so declining writes
			// nothing.
			showSignal.AddParameter("ModalChoice1", GameSignals.OVERWRITE_SAVE.Name);
			showSignal.AddParameter("ModalChoice2", GameSignals.CLOSE_MODAL_MESSAGE.Name);
			showSignal.Dispatch();
			return;
		}

		Save(name);
	}

	private void OnOverwriteSave(ISignalParameters parameters)
	{
		GameSignals.CLOSE_MODAL_MESSAGE.Dispatch();
		// This reads the field again rather than a stored name, so the text in the field when the
		// choice is made is what gets written.
		Save(inputField.text);
	}

	private void Save(string name)
	{
		// After ExecuteSave, CLOSE_SAVE_PANEL reaches OnCloseSavePanel in this view and hides the
		// panel.
		ExecuteSave(name);
		GameSignals.PROCESS_SAVE.Dispatch();
		GameSignals.CLOSE_SAVE_PANEL.Dispatch();
	}
}
