/*
 * A text row that also shows a second staff portrait, for the staff whose id is in the entry's
 * TargetStaff parameter. That staff is fetched with the same GetStaffViewModel query the base uses
 * for the acting staff.
 */
using Common.Query;
using UnityEngine;
using UnityEngine.UI;

namespace Game
{
	internal class StaffTextEntryDisplay : TextEntryDisplay
	{
		[SerializeField]
		private StaffPortraitDisplay targetStaffDisplay;

		public override void Awake()
		{
			base.Awake();

			Assertion.AssertNotNull(targetStaffDisplay);
		}

		public override void UpdateDisplay(ActionEntryViewModel entry)
		{
			base.UpdateDisplay(entry);

			string targetStaffId = entry.GetParameter("TargetStaff");

			IQueryRequest request = QuerySystem.Start("GetStaffViewModel");
			request.AddParameter("StaffId", targetStaffId);

			StaffViewModel targetStaff = QuerySystem.Complete<StaffViewModel>(request);

			targetStaffDisplay.UpdateDisplay(targetStaff);
		}
	}
}
