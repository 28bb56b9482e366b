/*
 * Pooled row in a district info grid. Init must run first: it caches the GridRow, registers it
 * under the district identifier, binds the district selector, and fills the population and bonus
 * labels, which don't change. UpdateDisplay then refreshes the changing columns. These are the
 * staff avatars of both candidates currently in the district, both reputations together with
 * population, candidate 1's funds bar, and the concern bars with their matching-candidate
 * displays.
 */
using Candlelight.UI;
using Common;
using Game;
using UnityEngine;
using UI = UnityEngine.UI;

public class MainInfoGridEntryView : MainInfoGridEntryViewViewBase, Common.IRecyclable
{
    [SerializeField]
    private UI.Text populationLabel;

    [SerializeField]
    private ImageSeriesDisplay staffInDistrictDisplay;

    [SerializeField]
    private MainInfoDistrictSelector districtSelector;

    [SerializeField]
    private ThreeBarReputationDisplay reputationDisplay;

    [SerializeField]
    private HyperText bonusLabel;

    [SerializeField]
    private FundsBarDisplay fundsBar;

    [SerializeField]
    private ConcernBarDisplay[] concernBars;

    [SerializeField]
    private MatchingCandidatesToConcernDisplay[] concernCandidateDisplays;

    private const float FUNDS_BAR_MAX_WIDTH = 80;
    
    private Common.GridRow gridRow;
    private SwarmItem swarm;

    public override void Awake()
    {
        base.Awake();
        Assertion.AssertNotNull(populationLabel);
        Assertion.AssertNotNull(staffInDistrictDisplay);
        Assertion.AssertNotNull(districtSelector);
        Assertion.AssertNotNull(reputationDisplay);
        Assertion.AssertNotNull(bonusLabel);
        Assertion.AssertNotNull(fundsBar);
        // Both arrays must hold exactly two entries, indexed per district concern by
        // UpdateConcernsColumn.
        Assertion.Assert(concernBars.Length == 2);
        Assertion.Assert(concernCandidateDisplays.Length == 2);
        swarm = GetComponent<SwarmItem>();
        Assertion.AssertNotNull(swarm);
    }

    public void Init()
    {
        // GetComponent runs only on the first Init; later Init calls on a recycled row reuse the
        // cached GridRow.
        if(gridRow == null)
        {
            gridRow = GetComponent<Common.GridRow>();
            Assertion.AssertNotNull(gridRow);
        }
        gridRow.Init(District.Identifier);
        districtSelector.Init(District);
        populationLabel.text = Common.TextUtils.AsCommaSeparated(District.Population);

        // Only the first bonus is shown, its label generated from the bonus type and data.
        Assertion.Assert(District.Bonuses.Count > 0);
        CandidateBonusViewModel bonus = District.Bonuses[0];
        CandidateBonusType bonusType = CandidateBonusType.Convert(bonus.Type);
        bonusLabel.text = bonusType.GenerateDisplay(bonus.Data, true);
    }

    public void UpdateDisplay()
    {
        CandidateViewModel candidate1 = District.ParentDistrictsManager.ParentModelCenter.CandidatesManager.Candidate1;
        CandidateViewModel candidate2 = District.ParentDistrictsManager.ParentModelCenter.CandidatesManager.Candidate2;
        UpdateStaffInDistrict(candidate1, candidate2);
        UpdateReputationColumn(candidate1, candidate2);
        // Only candidate 1's funds are shown in this column.
        UpdateFundsColumn(candidate1);
        UpdateConcernsColumn(candidate1, candidate2);
    }

    private void UpdateStaffInDistrict(CandidateViewModel candidate1, CandidateViewModel candidate2)
    {
        // Clearing first keeps avatars from piling up across repeated UpdateDisplay calls;
        // candidate 1's avatars are added before candidate 2's.
        staffInDistrictDisplay.Clear();
        AddStaffInDistrictImages(candidate1);
        AddStaffInDistrictImages(candidate2);
    }

    private void UpdateScandalDisplay(CandidateViewModel candidate, ScandalTokenDisplay scandalDisplay)
    {
        ScandalViewModel scandal = District.FindScandal(candidate.Identifier);

        Assertion.AssertNotNull(scandal);

        // A displayed count of zero hides the scandal display; otherwise it shows the count with a
        // flag set when any scandal is unchecked.
        if(scandal.DisplayCount == 0)
        {
            scandalDisplay.gameObject.Deactivate();
        }
        else
        {
            bool hasUnchecked = scandal.UncheckedCount > 0;

            scandalDisplay.gameObject.Activate();
            scandalDisplay.UpdateDisplay(scandal.DisplayCount, hasUnchecked);
        }
    }

    private void AddStaffInDistrictImages(CandidateViewModel candidate)
    {
        for(int i = 0; i < candidate.StaffList.Count; ++i)
        {
            StaffViewModel staffViewModel = candidate.StaffList[i];
            // A staff member counts only when their CurrentDistrict equals this district's
            // identifier.
            if(District.Identifier.Equals(staffViewModel.CurrentDistrict))
            {
                staffInDistrictDisplay.AddImage(staffViewModel.CharacterAvatar);
            }
        }
    }

    private void UpdateReputationColumn(CandidateViewModel candidate1, CandidateViewModel candidate2)
    {
        ReputationViewModel reputation1 = District.FindReputation(candidate1.Identifier);
        ReputationViewModel reputation2 = District.FindReputation(candidate2.Identifier);
        // Both reputation values are passed along with the district population.
        reputationDisplay.UpdateDisplay(reputation1.Value, reputation2.Value, District.Population);
    }
    
    public Common.GridRow GridRow 
    {
        get 
        {
            return gridRow;
        }
    }

    private void UpdateFundsColumn(CandidateViewModel candidate) 
    {
        int available = RaiseFundsController.ResolveFundsAvailable(District, candidate);
        int limit     = RaiseFundsController.ResolveFundsLimit    (District, candidate);
        string fundsLabel = Common.TextUtils.AsCommaSeparated(available) + " / " + Common.TextUtils.AsCommaSeparated(limit);

        var fundsViewModel = District.FindFunds(candidate.Identifier);
        // The bar is driven by the funds view model's Available and Limit values.
        fundsBar.UpdateDisplay(fundsViewModel.Available, fundsViewModel.Limit);
    }

    private void UpdateConcernsColumn(CandidateViewModel candidate1, CandidateViewModel candidate2) 
    {
        // Index i addresses both two-entry arrays, so the district may hold at most two concerns.
        for(int i = 0; i < District.Concerns.Count; ++i)
        {
            ConcernViewModel concern = District.Concerns[i];
            concernBars[i].UpdateDisplay(concern.Name,concern.Value);
            MatchingCandidatesToConcernDisplay candidateConcernDisplay = concernCandidateDisplays[i];
            candidateConcernDisplay.UpdateDisplay(concern);
        }
    }

    public void Recycle() 
    {
        // Returns the row to its pool through the swarm item.
        swarm.Recycle();
    }
}
