/*
 * Shows the selected district's details in a panel whose visibility is a two-state machine. One
 * state deactivates rootView; the other refreshes the panel and activates it. Selection, the
 * show-district-info command and OPEN_DISTRICT_INFO_PANEL send OPEN, but only when a selected
 * district and a current candidate both exist. CLOSE_DISTRICT_INFO_PANEL, OPEN_EVENT_WINDOW and
 * GAME_SETUP_FINISHED send CLOSE. UpdateView reads everything from DistrictSelectionManager and
 * runs again on language change.
 */
using Common;
using Common.Signal;
using Game;
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
///   View for the panel that displays information about the currently selected district.
///   Includes scandal display.
/// </summary>
public class DistrictInfoPanelView : DistrictInfoPanelViewViewBase
{
    [SerializeField]
    private GameObject rootView;

    [SerializeField]
    private Text districtNameLabel;

    [SerializeField]
    private Image districtIcon;

    [SerializeField]
    private ThreeBarReputationDisplay reputationDisplay;

    [SerializeField]
    private Text totalPopulationLabel;

    [SerializeField]
    private ConcernDisplay[] concernDisplays;

    [SerializeField]
    private PatronsToggleDisplay patronsDisplay;

    [SerializeField]
    private FundsBarDisplay fundsBarDisplay;

    [SerializeField]
    private Text potentialFundsLabel;

    [SerializeField]
    private Text player1ScandalCount;

    [SerializeField]
    private Text player2ScandalCount;

    /// <summary>
    /// This is taken from the same GameObject in Awake rather than serialized, so a
    /// SignalIntegrityHandler component must sit on that object.
    /// </summary>
    private SignalIntegrityHandler signalIntegrity;

    private Common.Fsm.Fsm fsm;
    /// <summary>
    /// CLOSED names the start state, and OPEN and CLOSE are event names. The other state is named
    /// "Opened".
    /// </summary>
    private const string CLOSED = "Closed";
    private const string OPEN = "Open";
    private const string CLOSE = "Close";

    public override void Awake()
    {
        base.Awake();

        Assertion.AssertNotNull(rootView);
        Assertion.AssertNotNull(districtNameLabel);
        Assertion.AssertNotNull(districtIcon);
        Assertion.AssertNotNull(reputationDisplay);
        Assertion.Assert(concernDisplays.Length > 0);
        Assertion.AssertNotNull(patronsDisplay);
        Assertion.AssertNotNull(fundsBarDisplay);
        Assertion.AssertNotNull(potentialFundsLabel);
        Assertion.AssertNotNull(player1ScandalCount);
        Assertion.AssertNotNull(player2ScandalCount);

        signalIntegrity = this.GetComponent<SignalIntegrityHandler>();
        signalIntegrity.Add(GameSignals.OPEN_DISTRICT_INFO_PANEL, Open);
        signalIntegrity.Add(GameSignals.CLOSE_DISTRICT_INFO_PANEL, Close);
        signalIntegrity.Add(GameSignals.OPEN_EVENT_WINDOW, Close);
        signalIntegrity.Add(GameSignals.GAME_SETUP_FINISHED, Close);
        signalIntegrity.Add(GameSignals.LANGUAGE_CHANGED, OnLanguageChanged);

        this.PrepareFsm();
    }

    private void PrepareFsm()
    {
        fsm = new Common.Fsm.Fsm("DistrictInfoPanelView");
        // The variable created holds the CLOSED state, whose action hides rootView. The variable
        // closed holds the "Opened" state, whose action fills the panel and shows it.
        var created = fsm.AddState(CLOSED);
        var closed = fsm.AddState("Opened");

        created.AddAction(new Common.Fsm.FsmDelegateAction(created, delegate(Common.Fsm.FsmState owner)
        {
            rootView.Deactivate();
        }));

        closed.AddAction(new Common.Fsm.FsmDelegateAction(closed, delegate(Common.Fsm.FsmState owner)
        {
            // On entering the open state, the tutorial signal fires and the labels are filled
            // before rootView is activated. If the district's static data has a sound signal name,
            // that signal is then dispatched by name.
            GameSignals.TUTORIAL_DISTRICT.Dispatch();
            UpdateView();
            rootView.Activate();

            DistrictViewModel district = DistrictSelectionManager.SelectedDistrict;

            if (!string.IsNullOrEmpty(district.RawData.StaticData.SoundSignalOnSelect))
            {
				GameSignals.GetSignal(district.RawData.StaticData.SoundSignalOnSelect).Dispatch();
            }
        }));

        // OPEN is also accepted while the panel is open and leads back to the same state, so a new
        // selection routes through the open state again.
        created.AddTransition(OPEN, closed);
        closed.AddTransition(CLOSE, created);
        closed.AddTransition(OPEN, closed);

        fsm.Start(CLOSED);
    }

    public override void ShowDistrictInfoExecuted()
    {
        base.ShowDistrictInfoExecuted();

        CandidateViewModel current = DistrictSelectionManager.ModelCenter.CandidatesManager.CurrentCandidate;

        // These checks guard the open-state action, which dereferences the selected district
        // without its own null check.
        if (DistrictSelectionManager.SelectedDistrict != null && current != null)
        {
            fsm.SendEvent(OPEN);
        }
    }

    public override void SelectDistrictExecuted()
    {
        base.SelectDistrictExecuted();

        CandidateViewModel current = DistrictSelectionManager.ModelCenter.CandidatesManager.CurrentCandidate;

        if (DistrictSelectionManager.SelectedDistrict != null && current != null)
        {
            fsm.SendEvent(OPEN);
        }
    }

    private void UpdateView()
    {
        DistrictViewModel district = DistrictSelectionManager.SelectedDistrict;

        if (district == null)
        {
            return;
        }

        districtNameLabel.text = district.LocalizedName.ToUpperInvariant();
        districtIcon.sprite = SpritePool.ResolveSprite("GetSmallDistrictIconSprite", district.Identifier);
        reputationDisplay.UpdateDisplay(district);

        // Concern displays are filled by position, one per district concern, so concernDisplays
        // needs at least as many entries as the district has concerns. Extra displays are not
        // cleared.
        for (int i = 0; i < district.Concerns.Count; i++)
        {
            concernDisplays[i].UpdateDisplay(district.Concerns[i]);
        }

        CandidateViewModel current = DistrictSelectionManager.ModelCenter.CandidatesManager.CurrentCandidate;

        // Without a current candidate, the name, icon, reputation and concerns are filled, but
        // patrons, funds and scandal counts keep their earlier values.
        if (current == null)
        {
            return;
        }

        patronsDisplay.Init(DistrictSelectionManager.SelectedDistrict, current.Identifier);
        int funds = RaiseFundsController.ResolveFundsAvailable(district, current);
        int fundsLimit = RaiseFundsController.ResolveFundsLimit(district, current);
        fundsBarDisplay.UpdateDisplay(funds, fundsLimit);

        // The expected funds text is prefixed with link and inline icon markup named RaiseFunds.
        potentialFundsLabel.text = "<a name=\"RaiseFunds\"><quad class=\"raisefunds\"></a>" + RaiseFundsView.ResolveExpectedFundsText(district, current, null);

        // Scandal counts go to fixed slots for candidate 1 and candidate 2, whichever one is
        // current. Concatenating with string.Empty turns the count into text.
        player1ScandalCount.text = string.Empty + DistrictSelectionManager.SelectedDistrict.FindScandal(DistrictSelectionManager.ModelCenter.CandidatesManager.Candidate1.CandidateId).DisplayCount;
        player2ScandalCount.text = string.Empty + DistrictSelectionManager.SelectedDistrict.FindScandal(DistrictSelectionManager.ModelCenter.CandidatesManager.Candidate2.CandidateId).DisplayCount;
    }

    private void Open(Common.Signal.ISignalParameters parameters)
    {
        CandidateViewModel current = DistrictSelectionManager.ModelCenter.CandidatesManager.CurrentCandidate;

        if (DistrictSelectionManager.SelectedDistrict != null && current != null)
        {
            fsm.SendEvent(OPEN);
        }
    }

    private void Close(Common.Signal.ISignalParameters parameters)
    {
        fsm.SendEvent(CLOSE);
    }

    /// <summary>
    ///   Updates all localized labels.
    /// </summary>
    /// <param name="parameters">Signal parameters.</param>
    private void OnLanguageChanged(Common.Signal.ISignalParameters parameters)
    {
        this.UpdateView();
    }
}
