/*
 * Keeps at most one district flagged as Selected: choosing a different district clears the flag on
 * the previous one, then stores and flags the new one. Initialization does nothing, and
 * ShowDistrictInfo only calls the base behaviour.
 */
using Common;

public class DistrictSelectionManagerController : DistrictSelectionManagerControllerBase
{
    public override void InitializeDistrictSelectionManager(DistrictSelectionManagerViewModel districtSelectionManager)
    {
    }

    public override void SelectDistrict(DistrictSelectionManagerViewModel districtSelectionManager, DistrictViewModel district)
    {
        // Selecting the current district again skips the clear, so its flag stays true; the
        // district passed in must be non-null, because its Selected flag is set below.
        if (districtSelectionManager.SelectedDistrict != null && districtSelectionManager.SelectedDistrict != district)
        {
            districtSelectionManager.SelectedDistrict.Selected = false;
        }
        districtSelectionManager.SelectedDistrict = district;
        districtSelectionManager.SelectedDistrict.Selected = true;
    }

    public override void ShowDistrictInfo(DistrictSelectionManagerViewModel districtSelectionManager)
    {
        base.ShowDistrictInfo(districtSelectionManager);
    }
}
