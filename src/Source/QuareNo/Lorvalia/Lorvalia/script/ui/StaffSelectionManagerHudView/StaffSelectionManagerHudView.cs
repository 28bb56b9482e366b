/*
 * Runs the HUD strip for the current candidate's staff: a detail area for the selected staff and a
 * row of StaffSelectButtons. On a turn switch, and when the replace-staff panel closes, it
 * silently selects the current candidate's first staff and refills the row. While that panel is
 * open, and on AI turns, the buttons are made non-interactive. Selection events redraw the
 * details, move the selected staff into the first button and open the status panel for staff that
 * cannot act. The replace-staff button is blocked while a staff animation plays.
 */
using System;
using System.Text;
using Common.Signal;
using Game;
using UnityEngine;
using UnityEngine.UI;

public class StaffSelectionManagerHudView : StaffSelectionManagerHudViewViewBase
{
    private const string STAFF_TYPE = "StaffType/{0}";
    private const string SEPARATOR = "    ";
    /// <summary>
    /// Marks where the visible part of a bonus description ends; any text after its first
    /// occurrence is dropped.
    /// </summary>
    private const string ENDER = "</a>";

    [SerializeField] private Text selectedStaffName;
    [SerializeField] private Text selectedStaffJob;
    [SerializeField] private Text selectedStaffAbility;
    [SerializeField] private IconDisplay selectedStaffIcon;
    [SerializeField] private CandidatesManagerViewBase candidatesManagerView;
    [SerializeField] private StaffSelectButton[] staffSelectButtons;
    [SerializeField] private Selectable replaceStaffButton;

    public override void Awake()
    {
        base.Awake();
        Common.Assertion.AssertNotNull(selectedStaffName);
        Common.Assertion.AssertNotNull(selectedStaffJob);
        Common.Assertion.AssertNotNull(selectedStaffIcon);
        Common.Assertion.AssertNotNull(selectedStaffIcon);

        GameSignals.SWITCH_TURN_EXECUTED.AddListener(UpdateDisplay);
        GameSignals.OPEN_REPLACE_STAFF_PANEL.AddListener(OnOpenReplaceStaff);
        GameSignals.CLOSE_REPLACE_STAFF_PANEL.AddListener(OnCloseReplaceStaff);
        GameSignals.STAFF_ANIMATION_STARTED.AddListener(OnStaffAnimationStarted);
        GameSignals.STAFF_ANIMATION_ENDED.AddListener(OnStaffAnimationEnded);
        GameSignals.LANGUAGE_CHANGED.AddListener(OnLanguageChanged);
        GameSignals.EVENT_STAFF_CHANGED.AddListener(OnEventStaffChange);
    }

    public override void OnDestroy()
    {
        base.OnDestroy();

        GameSignals.SWITCH_TURN_EXECUTED.RemoveListener(UpdateDisplay);
        GameSignals.OPEN_REPLACE_STAFF_PANEL.RemoveListener(OnOpenReplaceStaff);
        GameSignals.CLOSE_REPLACE_STAFF_PANEL.RemoveListener(OnCloseReplaceStaff);
        GameSignals.STAFF_ANIMATION_STARTED.RemoveListener(OnStaffAnimationStarted);
        GameSignals.STAFF_ANIMATION_ENDED.RemoveListener(OnStaffAnimationEnded);
        GameSignals.LANGUAGE_CHANGED.RemoveListener(OnLanguageChanged);
        GameSignals.EVENT_STAFF_CHANGED.RemoveListener(OnEventStaffChange);
    }

    public override void SelectStaffExecuted()
    {
        OnSelectStaff();
    }

    public override void SelectStaffSilentlyExecuted()
    {
        OnSelectStaff();
    }

    /// <summary>
    /// Shared by normal and silent selection. After redrawing, a staff that is terrorized or cannot
    /// act gets the status panel opened for it.
    /// </summary>
    private void OnSelectStaff()
    {
        UpdateDisplay();

        StaffViewModel selectedStaff = StaffSelectionManager.SelectedStaff;

        if (selectedStaff.Terrorized || !selectedStaff.CanExecuteActions())
        {
            OpenStatusPanel(selectedStaff);
        }
    }

    private void OnStaffAnimationStarted(ISignalParameters parameters)
    {
        replaceStaffButton.interactable = false;
    }

    private void OnStaffAnimationEnded(ISignalParameters parameters)
    {
        replaceStaffButton.interactable = true;
    }

    /// <summary>
    /// Handles SWITCH_TURN_EXECUTED. On a human turn, the first staff in the new candidate's list
    /// becomes the selection through the silent signal, and the details and row are redrawn from
    /// it.
    /// </summary>
    private void UpdateDisplay(ISignalParameters parameters)
    {
        CandidatesManagerViewModel candidatesManagerViewModel = candidatesManagerView.CandidatesManager;
        if (candidatesManagerViewModel.CurrentCandidate.IsAiControlled())
        {
            SetAllSelectorInteractable(false);
            return;
        }

        SetAllSelectorInteractable(true);

        StaffViewModel staffViewModel = candidatesManagerViewModel.CurrentCandidate.StaffList[0];

        Signal signalSelectStaffSilently = GameSignals.SELECT_STAFF_SILENTLY;
        signalSelectStaffSilently.ClearParameters();
        signalSelectStaffSilently.AddParameter("StaffViewModel", staffViewModel);
        signalSelectStaffSilently.Dispatch();

        UpdateSelected(staffViewModel);
        UpdateSmallIcons();
    }

    private void SetAllSelectorInteractable(bool interactable)
    {
        for (int i = 0; i < staffSelectButtons.Length; i++)
        {
            staffSelectButtons[i].Interactable = interactable;
        }
    }

    private void UpdateDisplay()
    {
        StaffViewModel selectedStaff = StaffSelectionManager.SelectedStaff;

        // On AI turns the details and row are left as they are.
        if (selectedStaff.ParentCandidate.IsAiControlled())
        {
            return;
        }

        UpdateSelected(selectedStaff);
        UpdateSmallIcons();
        
        // After the row has been refilled in list order, the selected staff is swapped into button
        // 0 and button 0's staff moves into its slot. Example: list A, B, C with C selected gives
        // buttons C, B, A; with A selected nothing moves. The swap lasts only until the next
        // UpdateSmallIcons refill.
        for (int i = 0; i < staffSelectButtons.Length; i++)
        {
            if (selectedStaff == staffSelectButtons[i].Staff)
            {
                staffSelectButtons[i].SetStaff(staffSelectButtons[0].Staff);
                staffSelectButtons[0].SetStaff(selectedStaff);
            }

        }
    }

    private void UpdateSelected(StaffViewModel staff)
    {
        selectedStaffName.text = staff.Name;
        // The job key is built from the enum name, for example StaffType/Candidate for candidate
        // staff.
        selectedStaffJob.text = LocalizationCenter.GetTranslation(string.Format(STAFF_TYPE, staff.Type));

        // Shows at most the first two bonuses.
        selectedStaffAbility.text = string.Format("{0}", ConstructPenaltiesAndBonuses(staff, 0, 2));
    }

    private void UpdateSmallIcons()
    {
        CandidatesManagerViewModel candidatesManagerViewModel = candidatesManagerView.CandidatesManager;
        if (candidatesManagerViewModel.CurrentCandidate.IsAiControlled())
        {
            return;
        }

        // Button i shows StaffList[i], so the list must hold at least as many staff as there are
        // buttons.
        for (int i = 0; i < staffSelectButtons.Length; i++)
        {
            StaffViewModel staffViewModel = candidatesManagerViewModel.CurrentCandidate.StaffList[i];
            staffSelectButtons[i].SetStaff(staffViewModel);
        }
    }

    private void OnOpenReplaceStaff(ISignalParameters parameters)
    {
        CandidatesManagerViewModel candidatesManagerViewModel = candidatesManagerView.CandidatesManager;
        if (candidatesManagerViewModel.CurrentCandidate.IsAiControlled())
        {
            SetAllSelectorInteractable(false);
            return;
        }

        // The buttons stay locked while staff are being replaced. The first staff is still
        // selected silently, so the details match the row.
        SetAllSelectorInteractable(false);

        StaffViewModel staffViewModel = candidatesManagerViewModel.CurrentCandidate.StaffList[0];

        Signal signalSelectStaffSilently = GameSignals.SELECT_STAFF_SILENTLY;
        signalSelectStaffSilently.ClearParameters();
        signalSelectStaffSilently.AddParameter("StaffViewModel", staffViewModel);
        signalSelectStaffSilently.Dispatch();

        UpdateSelected(staffViewModel);
        UpdateSmallIcons();
    }

    private void OnCloseReplaceStaff(ISignalParameters parameters)
    {
        CandidatesManagerViewModel candidatesManagerViewModel = candidatesManagerView.CandidatesManager;
        // Returns early when no candidate is current. OnLanguageChanged and OnEventStaffChange use
        // the same guard.
        if (candidatesManagerViewModel.CurrentCandidate == null)
        {
            return;
        }

        if (candidatesManagerViewModel.CurrentCandidate.IsAiControlled())
        {
            SetAllSelectorInteractable(false);
            return;
        }

        SetAllSelectorInteractable(true);

        StaffViewModel staffViewModel = candidatesManagerViewModel.CurrentCandidate.StaffList[0];

        Signal signalSelectStaffSilently = GameSignals.SELECT_STAFF_SILENTLY;
        signalSelectStaffSilently.ClearParameters();
        signalSelectStaffSilently.AddParameter("StaffViewModel", staffViewModel);
        signalSelectStaffSilently.Dispatch();

        UpdateSelected(staffViewModel);
        UpdateSmallIcons();
    }

    private void OnLanguageChanged(ISignalParameters parameters)
    {
        CandidatesManagerViewModel candidatesManagerViewModel = candidatesManagerView.CandidatesManager;
        if (candidatesManagerViewModel.CurrentCandidate == null)
        {
            return;
        }

        UpdateDisplay();
    }

    private void OnEventStaffChange(ISignalParameters parameters)
    {
        CandidatesManagerViewModel candidatesManagerViewModel = candidatesManagerView.CandidatesManager;
        if (candidatesManagerViewModel.CurrentCandidate == null)
        {
            return;
        }

        UpdateDisplay();
    }

    private static void OpenStatusPanel(StaffViewModel selectedStaff)
    {
        Signal signalOpenStaffStatusPanel = GameSignals.OPEN_STAFF_STATUS_PANEL;
        signalOpenStaffStatusPanel.ClearParameters();
        signalOpenStaffStatusPanel.AddParameter("StaffViewModel", selectedStaff);
        signalOpenStaffStatusPanel.Dispatch();
    }

    private string ConstructPenaltiesAndBonuses(StaffViewModel staff, int startingIndex, int itemsCount)
    {
        StringBuilder sb = new StringBuilder();
        bool isFirstElement = true;

        // Candidate staff show their parent candidate's bonuses, and other staff show their own
        // list.
        ModelCollection<CandidateBonusViewModel> collection = (staff.Type == StaffType.Candidate ? staff.ParentCandidate.Bonuses : staff.Bonuses);

        for (int i = 0; i < itemsCount; i++)
        {
            int index = startingIndex + i;

            // Stops early once the collection runs out. Example: startingIndex 0, itemsCount 2 and
            // a single bonus give just that bonus, with no separator.
            if (index >= collection.Count)
            {
                return sb.ToString();
            }

            // The four-space separator goes only between entries.
            if (!isFirstElement)
            {
                sb.Append(SEPARATOR);
            }

            CandidateBonusViewModel bonus = collection[index];
            CandidateBonusData bonusData = bonus.Data;
            CandidateBonusType type = CandidateBonusType.Convert(bonusData.Type);
            
            // Each entry is cut just after its first </a>. If there is none, IndexOf returns -1
            // and only the first three characters remain.
            string x = type.GenerateDisplay(bonusData, staff.ParentCandidate.IsFirstCandidate());
            string y = x.Substring(0, x.IndexOf(ENDER) + ENDER.Length);
            sb.Append(y);

            isFirstElement = false;
        }

        return sb.ToString();
    }


}
