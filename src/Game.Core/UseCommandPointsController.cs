
/// <summary>
/// Stores the staff member that will spend command points, then DoUseCommandPoints passes that
/// staff and its parent candidate to the injected candidate controller.
/// </summary>
public class UseCommandPointsController : UseCommandPointsControllerBase
{
	[Inject]
    public CandidateController candidateController;

	override public void InitializeUseCommandPoints(UseCommandPointsViewModel useCommandPoints)
	{
        useCommandPoints.Staff = null;
	}

	override public void SetStaff(UseCommandPointsViewModel useCommandPoints, StaffViewModel staff)
	{
		base.SetStaff(useCommandPoints, staff);
		useCommandPoints.Staff = staff;
	}

	override public void DoUseCommandPoints(UseCommandPointsViewModel useCommandPoints)
	{
        // SetStaff must run before this, because initialization leaves Staff null and its
        // ParentCandidate is read here.
        candidateController.SpendCommandPoints(useCommandPoints.Staff.ParentCandidate, useCommandPoints.Staff);
    }
}
