/*
 * Met when the day number from the "GetDayNumber" query is strictly below compareValue; day 3
 * against 3 is not met.
 */
using Common;
using Common.Query;

namespace Game {

	[Group("Gameplay")]
	class DayNumberIsLessThan : EventCondition {
		public DayNumberIsLessThan() {
		}
		
		[TextHint("The day number to compare to. Must be greater than zero.")]
		[GreaterThanZero]
		public NamedInt compareValue { get; set; }
		
		public override bool IsMet(DistrictViewModel district) {
			int dayNumber = QuerySystem.Query<int> ("GetDayNumber");
			return dayNumber < compareValue.Value;
		}
	}
	
}
