/*
 * Builds districts from query data into Districts, then narrows them into CurrentMapDistricts for
 * the selected district set. AddDistrict must run for each district before
 * PrepareCurrentMapDistricts, which asserts a non-empty list and a non-empty SelectedDistrictSet.
 * Population and relationship distribution go to distributor objects held by this controller.
 * Reset clears the current-map districts and empties both lists.
 */
using Game;
using Common;
using Common.Query;

public class DistrictsManagerController : DistrictsManagerControllerBase
{
    [Inject]
    public DistrictController districtController
    {
        get;
        set;
    }

    PopulationDistributor populationDistributor = new PopulationDistributor();

    RelationshipDistributor relationshipDistributor = new RelationshipDistributor();

    public override void InitializeDistrictsManager(DistrictsManagerViewModel districtsManager)
    {
    }

    /// <summary>
    /// Only districts in CurrentMapDistricts pass through districtController.Clear; any others are
    /// just dropped when Districts is emptied.
    /// </summary>
    public override void Reset(DistrictsManagerViewModel districtsManager)
    {
        for (int i = 0; i < districtsManager.CurrentMapDistricts.Count; ++i)
        {
            districtController.Clear(districtsManager.CurrentMapDistricts[i]);
        }
        while (districtsManager.CurrentMapDistricts.Count > 0)
        {
            districtsManager.CurrentMapDistricts.RemoveAt(0);
        }
        districtsManager.Districts.Clear();
    }

    /// <summary>
    /// Queries GetDistrictData by set Id and district Id and asserts that a result came back.
    /// </summary>
    static public DistrictData ResolveDistrictData(string districtSetId, string districtId)
    {
        var request = QuerySystem.Start("GetDistrictData");
        request.AddParameter("DistrictSetId", districtSetId);
        request.AddParameter("DistrictId", districtId);
        DistrictData data = QuerySystem.Complete<DistrictData>(request);
        Assertion.AssertNotNull(data);
        return data;
    }

    public override void AddDistrict(DistrictsManagerViewModel districtsManager, DistrictDataLocator locator)
    {
        DistrictData data = ResolveDistrictData(locator.DistrictSetId, locator.DistrictId);

        // The district joins Districts before PrepareDistrict fills it from the data and the set
        // Id.
        DistrictViewModel district = DistrictController.Create(locator.DistrictId) as DistrictViewModel;
        districtsManager.Districts.Add( district );

        DistrictController.PrepareDistrict(district, data, locator.DistrictSetId);
    }

    public override void PrepareCurrentMapDistricts(DistrictsManagerViewModel districtsManager)
    {
        // Clearing first stops repeated calls from adding the same district twice.
        districtsManager.CurrentMapDistricts.Clear();
        int numberOfDistricts = districtsManager.Districts.Count;
        Assertion.Assert(numberOfDistricts > 0);

        string selectedDistrictSet = districtsManager.SelectedDistrictSet;
        Assertion.AssertNotEmpty(selectedDistrictSet);

        for (int i = 0; i < numberOfDistricts; i++)
        {
            DistrictViewModel district = districtsManager.Districts[i];
            Assertion.AssertNotEmpty(district.DistrictSet);
            // A district is kept only when its DistrictSet equals the selected set exactly, and
            // every district must have a non-empty set.
            if(selectedDistrictSet.Equals(district.DistrictSet))
            {
                districtsManager.CurrentMapDistricts.Add(district);
            }
        }
    }

    public override void DistributePopulation(DistrictsManagerViewModel districtsManager, string districtSetId)
    {
        populationDistributor.Execute(districtsManager, districtSetId);
    }

    public override void DistributeRelationship(DistrictsManagerViewModel districtsManager, string districtSetId)
    {
        relationshipDistributor.Execute(districtsManager, districtSetId);
    }

    //Call this for districts contained in CurrentMapDistricts
    public override void TriggerViewSignals(DistrictsManagerViewModel districtsManager)
    {
        for(int i = 0; i < districtsManager.CurrentMapDistricts.Count; i++)
        {
            TriggerViewSignals(districtsManager.CurrentMapDistricts[i]);
        }
    }

    /// <summary>
    /// Increments ViewSignal on each reputation entry, so every call changes each value.
    /// </summary>
    void TriggerViewSignals(DistrictViewModel district)
    {
        for (int i = 0; i < district.ReputationCollection.Count; i++)
        {
            district.ReputationCollection[i].ViewSignal++;
        }
    }
}
