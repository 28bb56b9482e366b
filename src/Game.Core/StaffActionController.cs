/*
 * Holds the staff member and district chosen for a staff action on its view model: Clear sets both
 * to null, and the setters assign them with no checks.
 */
using Game;

public class StaffActionController : StaffActionControllerBase
{
	override public void InitializeStaffAction(StaffActionViewModel staffAction)
	{
	}

    override public void Clear(StaffActionViewModel staffAction)
	{
		staffAction.Staff = null;
		staffAction.District = null;
	}

	override public void SetStaff(StaffActionViewModel staffAction, StaffViewModel staff)
	{
		staffAction.Staff = staff;
	}

	override public void SetDistrict(StaffActionViewModel staffAction, DistrictViewModel district)
	{
		staffAction.District = district;
	}
}
