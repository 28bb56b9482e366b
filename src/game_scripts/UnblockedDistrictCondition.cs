/*
 * Treats a district as passable when it is unblocked, or blocked by the candidate set through
 * SetCandidatePerspective.
 */
using Common;

namespace Game
{
	public class UnblockedDistrictCondition : ICondition<DistrictIslandView>
	{
		private string candidatePerspective;

		public void SetCandidatePerspective(string candidatePerspective)
		{
			this.candidatePerspective = candidatePerspective;
		}

		public bool IsMet(DistrictIslandView instance)
		{
			if (!instance.District.Blocked)
			{
				return true;
			}

			return instance.District.BlockedBy.Equals(this.candidatePerspective);
		}
	}
}
