/*
 * Base class for event conditions tested against a district. The districts manager and current
 * candidate are set on the instance, because subclasses read them inside IsMet.
 */
namespace Game {
	public abstract class EventCondition {
		private DistrictsManagerViewModel districtsManager;
		
		private CandidateViewModel currentCandidate;

		public EventCondition () {
		}

		public abstract bool IsMet (DistrictViewModel district);

		public DistrictsManagerViewModel DistrictsManager {
			get {
				return districtsManager;
			}
			set {
				districtsManager = value;
			}
		}
		
		public CandidateViewModel CurrentCandidate {
			get {
				return currentCandidate;
			}
			set {
				currentCandidate = value;
			}
		}
	}
	
}
