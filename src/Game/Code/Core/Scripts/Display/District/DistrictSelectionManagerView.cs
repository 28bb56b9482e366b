/*
 * Turns a DISTRICT_SELECTED_IN_WORLD signal into a district selection. The listener lives from
 * Awake to OnDestroy, looks up the district by id in the current map and passes it to
 * ExecuteSelectDistrict.
 */
using Common.Signal;

/// <summary>
///   Listens for newly selected districts.
/// </summary>
public class DistrictSelectionManagerView : DistrictSelectionManagerViewViewBase
{
    public override void Awake()
    {
        base.Awake();

        Game.GameSignals.DISTRICT_SELECTED_IN_WORLD.AddListener(OnSelectDistrict);
    }

    public override void OnDestroy()
    {
        base.OnDestroy();

        Game.GameSignals.DISTRICT_SELECTED_IN_WORLD.RemoveListener(OnSelectDistrict);
    }

    /// <summary>
    ///   Selects the target district.
    /// </summary>
    /// <param name="parameters">should contain "DistrictId"</param>
    private void OnSelectDistrict(ISignalParameters parameters)
    {
        // Expects a string under "DistrictId"; a value of another type throws InvalidCastException
        // on this cast.
        string districtId = (string)parameters.GetParameter("DistrictId");
        DistrictViewModel district = this.DistrictSelectionManager.ModelCenter.DistrictsManager.FindDistrictInCurrentMap(districtId);

        this.ExecuteSelectDistrict(district);
    }
}
