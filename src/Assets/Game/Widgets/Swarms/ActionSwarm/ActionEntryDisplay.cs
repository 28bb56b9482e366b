/*
 * Base row of the action swarm list: for one ActionEntryViewModel it shows the acting staff's
 * portrait, the action and the district. Subclasses extend UpdateDisplay by calling the base first
 * and then filling in their extra widgets. Recycle hands the row back through its SwarmItem.
 */
using Common.Query;
using UnityEngine;
using UnityEngine.UI;

namespace Game
{
	internal abstract class ActionEntryDisplay : MonoBehaviour
	{
		[SerializeField]
		private StaffPortraitDisplay staffDisplay;
		[SerializeField]
		private ActionPortraitDisplay actionDisplay;
		[SerializeField]
		private DistrictSmallIconDisplay districtDisplay;

		[SerializeField]
		private SwarmItem swarm;

		public virtual void Awake()
		{
			Assertion.AssertNotNull(staffDisplay);
			Assertion.AssertNotNull(actionDisplay);
			Assertion.AssertNotNull(districtDisplay);
			Assertion.AssertNotNull(swarm);
		}

		public virtual void UpdateDisplay(ActionEntryViewModel entry)
		{
			// The staff view model is fetched by the entry's StaffId through the query system; a
			// null result fails the assertion.
			IQueryRequest request = QuerySystem.Start("GetStaffViewModel");
			request.AddParameter("StaffId", entry.StaffId);

			StaffViewModel staff = QuerySystem.Complete<StaffViewModel>(request);

			Assertion.AssertNotNull(staff);

			staffDisplay.UpdateDisplay(staff);
			actionDisplay.UpdateDisplay(entry.ActionName);
			districtDisplay.UpdateDisplay(entry.DistrictId);
		}

		public void Recycle()
		{
			swarm.Recycle();
		}
	}
}
