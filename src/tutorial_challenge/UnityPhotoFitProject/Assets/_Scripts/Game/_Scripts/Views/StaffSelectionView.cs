/*
 * Drives the setup panel where a candidate's three staff slots are chosen, keeping a row of
 * StaffTypeSelector widgets, the candidate's staff list and a total-cost label in step. Open
 * points every selector at the candidate being set up, and ShowSelectedStaff copies that
 * candidate's staff types into the selectors. User changes flow through OnSelectedStaffChanged,
 * which fills the shared selectedStaffData buffer and issues ExecuteSetSelectedStaff. DoNext
 * commits all slots with ExecuteChangeSelectedStaff and then picks the next setup step from the
 * setup mode and the candidate just configured.
 */
using UnityEngine;
using UnityEngine.UI;

using Common;
using Common.Signal;
using Common.Utils;

using Game;

using Candlelight.UI;

public class StaffSelectionView : StaffSelectionViewViewBase
{
    [SerializeField]
    private StaffTypeSelector[] staffSelectors;
    [SerializeField]
    private HyperText totalCostLabel;
    [SerializeField]
    private CandidatesManagerViewBase candidatesManagerView;

    /// <summary>
    /// Awake asserts that the serialized selector array has exactly this many entries.
    /// </summary>
    private const int STAFF_COUNT = 3;

    /// <summary>
    /// Reused buffer that every call to PrepareSelectedStaffData overwrites, so each command must
    /// be issued before the next slot is prepared.
    /// </summary>
    private SelectedStaffData selectedStaffData = new SelectedStaffData();

    public override void Awake() 
    {
        base.Awake();

        Assertion.Assert(staffSelectors.Length == STAFF_COUNT);
        Assertion.AssertNotNull(totalCostLabel);
        Assertion.AssertNotNull(candidatesManagerView);

        GameSignals.OPEN_STAFF_SELECTION_SETUP.AddListener(Open);
        GameSignals.CANDIDATES_INITIALIZED.AddListener(OnCandidatesInitialized);

        GameSignals.CLEAR_SETUP_PANELS.AddListener(ClosePanel);
        GameSignals.LANGUAGE_CHANGED.AddListener(OnLanguageChanged);
    }

    public override void OnDestroy() 
    {
        base.OnDestroy();

        GameSignals.OPEN_STAFF_SELECTION_SETUP.RemoveListener(Open);
        GameSignals.CANDIDATES_INITIALIZED.RemoveListener(OnCandidatesInitialized);

        GameSignals.CLEAR_SETUP_PANELS.RemoveListener(ClosePanel);
        GameSignals.LANGUAGE_CHANGED.RemoveListener(OnLanguageChanged);
    }

    private void Open(ISignalParameters parameters) 
    {
        for (int i = 0; i < staffSelectors.Length; i++) 
        {
            // Every selector gets the same index, that of the candidate currently being set up.
            staffSelectors[i].CandidateIndex = StaffSelection.CandidatesManager.CandidateForSetup.ManagerIndex;
        }

        GameSignals.STAFF_SELECTION_IN_SETUP_CHANGED.Dispatch();

        ShowSelectedStaff();
    }

    private void OnCandidatesInitialized(ISignalParameters parameters) 
    {
        ShowSelectedStaff();
    }

    private void ShowSelectedStaff() 
    {
        // Fills the selectors in order with staff whose type is not None, skipping gaps in
        // StaffList. For example, types [A, None, B, C] put A, B and C into selectors 0, 1 and 2.
        // More than three non-None staff would index past the selector array.
        int selectorIndex = 0;
        CandidateViewModel candidate = StaffSelection.CandidatesManager.CandidateForSetup;
        for (int staffIndex = 0; staffIndex < candidate.StaffList.Count; staffIndex++) 
        {
            StaffViewModel staff = candidate.StaffList[staffIndex];
            if (staff.Type == StaffTypes.None) 
            {
                continue;
            }

            staffSelectors[selectorIndex].Select(staff.Type);
            selectorIndex++;
        }

        UpdateDisplay();
    }

    /// <summary>
    /// Takes a selector slot from 0 to STAFF_COUNT-1. The slot's data is prepared, sent as a
    /// command, shown, and then announced through STAFF_SELECTION_IN_SETUP_CHANGED.
    /// </summary>
    public void OnSelectedStaffChanged(int index) 
    {
        PrepareSelectedStaffData(index);
        ExecuteSetSelectedStaff(selectedStaffData);
        UpdateDisplay();

        GameSignals.STAFF_SELECTION_IN_SETUP_CHANGED.Dispatch();
    }

    private void PrepareSelectedStaffData(int index) 
    {
        Game.StaffStaticData selectedStaffData = staffSelectors[index].SelectedStaffData;

        this.selectedStaffData.Name = staffSelectors[index].SelectedStaffName;
        this.selectedStaffData.StaffType = selectedStaffData.Type;
        // The avatar is chosen by the setup candidate's ManagerIndex, read here through
        // candidatesManagerView instead of StaffSelection.
        this.selectedStaffData.CharacterAvatar = selectedStaffData.GetCharacterAvatarAt(candidatesManagerView.CandidatesManager.CandidateForSetup.ManagerIndex);
        this.selectedStaffData.AbilityDescription = selectedStaffData.AbilityDescription;
        this.selectedStaffData.MoveSoundSignal = selectedStaffData.MoveSoundSignal;
        this.selectedStaffData.ResponseSoundSignal = selectedStaffData.ResponseSoundSignal;
        this.selectedStaffData.Salary = selectedStaffData.Salary;
        // Stored one-based, so selector slot 0 becomes Index 1.
        this.selectedStaffData.Index = index + 1;
    }

    private void UpdateDisplay() 
    {
        for (int i = 0; i < staffSelectors.Length; i++) 
        {
            staffSelectors[i].UpdateDisplay();
        }

        // Sums the salary of whatever each selector currently shows.
        int totalSalary = 0;
        for (int i = 0; i < staffSelectors.Length; i++) 
        {
            totalSalary += staffSelectors[i].SelectedStaffData.Salary;
        }

        string totalCostPerDayTitle = LocalizationCenter.GetTranslation("TotalCostPerDay");
        // Integer division drops the remainder, so a total of 1,234 displays as 246. The
        // anchor-and-quad markup puts the funds icon after the number.
        string costText = TextUtils.AsCommaSeparated(totalSalary / 5)
            + " <a name=\"Funds\"><quad class=\"funds\" /></a>";
        // The translated title serves as the format string, so the cost text only appears if the
        // translation holds a {0} placeholder.
        string costString = string.Format(totalCostPerDayTitle, costText);

        totalCostLabel.text = string.Format("<b>{0}</b>", costString);
    }

    public void DoBack() 
    {
        GameSignals.CLOSE_STAFF_SELECTION_SETUP.Dispatch();
        GameSignals.OPEN_PLATFORM_SELECTION_SETUP.Dispatch();
    }

    public void DoNext() 
    {
        // Slots are prepared and committed one at a time because they share one buffer.
        for (int i = 0; i < staffSelectors.Length; i++) 
        {
            PrepareSelectedStaffData(i);
            this.ExecuteChangeSelectedStaff(selectedStaffData);
        }
     
        GameSignals.CLOSE_STAFF_SELECTION_SETUP.Dispatch();

        // Single-player goes straight to difficulty. In two-player, finishing the first candidate
        // hands setup to the second and reopens candidate selection, and finishing the second
        // triggers final setup.
        if (StaffSelection.CandidatesManager.ParentModelCenter.SetupMode == SetupMode.SinglePlayer)
        {
            GameSignals.OPEN_DIFFICULTY_SETUP.Dispatch();
        }
        else if (StaffSelection.CandidatesManager.CandidateForSetup == StaffSelection.CandidatesManager.Candidate1)
        {
            candidatesManagerView.ExecuteSetCandidateForSetup(StaffSelection.CandidatesManager.Candidate2);
            GameSignals.OPEN_CANDIDATE_SELECTION_SETUP.Dispatch();
        }
        else
        {
            GameSignals.EXECUTE_FINAL_SETUP.Dispatch();
        }
    }

    private void ClosePanel(ISignalParameters parameters) 
    {
        GameSignals.CLOSE_STAFF_SELECTION_SETUP.Dispatch();
    }

    private void OnLanguageChanged(ISignalParameters parameters) 
    {
        UpdateDisplay();
    }

    public void DoRandom() 
    {
        // Each slot gets its own OnSelectedStaffChanged call, so the change signal fires once per
        // selector, three times in all.
        for (int i = 0; i < staffSelectors.Length; i++) 
        {
            staffSelectors[i].SelectRandomStaff();
            OnSelectedStaffChanged(i);
        }
    }
}
