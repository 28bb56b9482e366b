/*
 * Drives the hotseat map selection screen. A selection sequence over the map selector objects
 * tracks the current map, and random picks, next and previous all end in ApplySelectedMap. That
 * method shows only the current selector and looks up the district set at the same index. It
 * stores that set as the selected one, updates the label and asks for a matching setup background.
 * Randomize also randomizes campaign length and every starting funds view, GoToNextSetup hands
 * over to candidate selection, and the panel closes when a one-player game starts or the title
 * screen opens.
 */
using UnityEngine;
using UnityEngine.UI;
using Common;
using Common.Query;
using Common.Signal;
using Game;

public class HotseatMapSelectionSetupView : HotseatMapSelectionSetupViewViewBase
{
    [SerializeField] private GuiPanelHandler guiPanelHandler;
    [SerializeField] private Text mapLabel;
    [SerializeField] private DistrictMapSelectorManager[] mapSelectors;
    [SerializeField] private CampaignLengthSelectionView campaignLengthView;
    [SerializeField] private StartingFundsSelectionView[] startingFundsSelectionViews;

    private SelectionSequence<DistrictMapSelectorManager> mapSequence;

    public HotseatMapSelectionSetupView()
    {

    }

    public override void Awake()
    {
        base.Awake();

        Assertion.AssertNotNull(guiPanelHandler);
        Assertion.AssertNotNull(mapLabel);
        Assertion.Assert(mapSelectors.Length > 0);
        Assertion.AssertNotNull(campaignLengthView);
        Assertion.AssertNotNull(startingFundsSelectionViews.Length > 0);

        mapSequence = new SelectionSequence<DistrictMapSelectorManager>(mapSelectors);
        mapSequence.Reset();

        GameSignals.START_UI_SETUP.AddListener(SelectRandomMap);
        GameSignals.START_NEW_ONE_PLAYER_GAME.AddListener(Close);
        GameSignals.OPEN_TITLE_SCREEN.AddListener(Close);
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        GameSignals.START_UI_SETUP.RemoveListener(SelectRandomMap);
        GameSignals.START_NEW_ONE_PLAYER_GAME.RemoveListener(Close);
        GameSignals.OPEN_TITLE_SCREEN.RemoveListener(Close);
    }

    private void SelectRandomMap(ISignalParameters parameters)
    {
        // Random.Range with int bounds excludes the upper bound, so index runs from 0 to Count -
        // 1.
        int index = Random.Range(0, mapSequence.Count);
        mapSequence.Select(index);
        ApplySelectedMap();
    }

    public void Randomize()
    {
        // The same random map pick as SelectRandomMap, followed by randomizing the other setup
        // choices.
        int index = Random.Range(0, mapSequence.Count);
        mapSequence.Select(index);
        ApplySelectedMap();

        campaignLengthView.Randomize();

        for (int i = 0; i < startingFundsSelectionViews.Length; i++) {
            startingFundsSelectionViews[i].Randomize();
        }
    }

    public void SelectNextMap()
    {
        mapSequence.MoveToNext();
        ApplySelectedMap();
    }

    public void SelectPreviousMap()
    {
        mapSequence.MoveToPrevious();
        ApplySelectedMap();
    }

    private void ApplySelectedMap()
    {
        for (int i = 0; i < mapSelectors.Length; i++) {
            // Exactly one selector stays active, the one at the current index.
            mapSelectors[i].gameObject.SetActive(i == mapSequence.CurrentIndex);
        }

        // Selector order must line up with the order of the district set data, since the same
        // index feeds both.
        DistrictSetData district = ResolveDistrictSet(mapSequence.CurrentIndex);
        ExecuteSetSelectedDistrictSet(district.Id);
        mapLabel.text = district.DisplayName;

        Signal changeBackground = GameSignals.CHANGE_SETUP_BACKGROUND;
        changeBackground.ClearParameters();
        changeBackground.AddParameter("Name", district.Id);
        changeBackground.Dispatch();
    }

    private static DistrictSetData ResolveDistrictSet(int index)
    {
        IQueryRequest query = QuerySystem.Start("GetDistrictSetDataAtIndex");
        query.AddParameter("Index", index);
        return QuerySystem.Complete<DistrictSetData>(query);
    }

    public void OpenTitleScreen()
    {
        GameSetupUtils.OpenTitleScreen();
    }

    public void GoToNextSetup()
    {
        // Candidate1 is assigned for setup through the first funds view before this panel closes
        // and candidate selection opens.
        startingFundsSelectionViews[0].ExecuteSetCandidateForSetup(ModelCenter.CandidatesManager.Candidate1);

        GameSignals.CLOSE_HOTSEAT_MAP_SELECTION_SETUP.Dispatch();
        GameSignals.OPEN_CANDIDATE_SELECTION_SETUP.Dispatch();
    }

    private void Close(ISignalParameters parameters)
    {
        guiPanelHandler.Close();
    }
}
