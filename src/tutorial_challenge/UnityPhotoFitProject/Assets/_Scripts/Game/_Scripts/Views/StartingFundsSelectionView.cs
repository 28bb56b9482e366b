/*
 * Lets the player cycle through starting-funds presets for one candidate slot and writes the
 * chosen amount into that candidate. The presets come from the "GetAllStartingFundsData" query in
 * Start. SelectNext, SelectPrevious, Randomize and SelectDefault only move selectedIndex, then all
 * share ApplySelected, which sends the commands, updates the label and dispatches
 * STARTING_FUNDS_CHANGED.
 */
using UnityEngine;
using UnityEngine.UI;

using Common;
using Common.Signal;
using Common.Utils;
using Common.Query;

using Game;

public class StartingFundsSelectionView : StartingFundsSelectionViewViewBase
{
    /// <summary>
    /// Index into CandidatesManager.Candidates of the candidate whose funds this widget sets.
    /// </summary>
    [SerializeField]
    private int candidateIndex;
    [SerializeField]
    private Text fundsLabel;

    private StartingFundsData[] allData;
    private int selectedIndex;

    public override void Awake() 
    {
        base.Awake();

        Assertion.AssertNotNull(fundsLabel);

        GameSignals.START_UI_SETUP.AddListener(SelectDefault);
    }

    public override void OnDestroy() 
    {
        base.OnDestroy();

        GameSignals.START_UI_SETUP.RemoveListener(SelectDefault);
    }

    public override void Start() 
    {
        base.Start();

        allData = QuerySystem.Query<StartingFundsData[]>("GetAllStartingFundsData");
    }

    public void SelectNext() 
    {
        // Wraps forward, so with 3 presets index 2 goes to 0.
        selectedIndex = (selectedIndex + 1) % allData.Length;
        ApplySelected();
    }

    public void SelectPrevious() 
    {
        int value = selectedIndex - 1;
        // Wraps backward, so index 0 goes to Length-1.
        selectedIndex = value < 0 ? allData.Length - 1 : value;
        ApplySelected();
    }

    private void SelectDefault(ISignalParameters parameters) 
    {
        // The default is the second preset, so at least two entries are needed. allData must
        // already be loaded by Start when START_UI_SETUP arrives.
        selectedIndex = 1;
        ApplySelected();
    }

    private void ApplySelected() 
    {
        StartingFundsData data = allData[selectedIndex];
        // The funds command acts on CandidateForSetup, so the target candidate is swapped in for
        // it and the previous one is put back afterwards.
        CandidateViewModel currentCandidateForSetup = CandidatesManager.CandidateForSetup;

        ExecuteSetCandidateForSetup(CandidatesManager.Candidates[candidateIndex]);
        ExecuteSetCandidateForSetupStartingFunds(data.FundsAmount);
        ExecuteSetCandidateForSetup(currentCandidateForSetup);

        fundsLabel.text = " <a name=\"Funds\"><quad class=\"funds\"></a> " + TextUtils.AsCommaSeparated(data.FundsAmount);

        GameSignals.STARTING_FUNDS_CHANGED.Dispatch();
    }

    public void Randomize() 
    {
        selectedIndex = UnityEngine.Random.Range(0, allData.Length);
        ApplySelected();
    }
}
