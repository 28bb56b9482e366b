/*
 * Conditions offered in the event editor, grouped by the Group attribute. Each IsMet receives a
 * district view model and combines it with CurrentCandidate, inherited from EventCondition, and
 * the values configured on the condition's own Named properties. Some conditions ignore the
 * district entirely. Others use it only to reach the districts manager. Comparisons are strict, so
 * equal values never satisfy a less-than or more-than test.
 */
using Common;
using Common.Query;

namespace Game
{
	[Group ("Candidate")]
	internal class HasEnabledStaff : EventCondition
	{
		public override bool IsMet (DistrictViewModel district)
		{
			// The district is ignored. The result depends only on the current candidate's staff.
			return IsMet (CurrentCandidate);
		}

		private bool IsMet (CandidateViewModel candidate)
		{
			// Returns true at the first staff that can execute actions. An empty staff list gives
			// false.
			var count = candidate.StaffList.Count;
			for (var i = 0; i < count; i++)
			{
				var staff = candidate.StaffList [i];
				if (staff.CanExecuteActions ())
				{
					return true;
				}
			}

			return false;
		}
	}
		
	[Group ("District")]
	public class HasDistrictId : EventCondition
	{
		[NotEmptyString]
		[DistrictMustExist]
		public NamedString districtId
		{
			get;
			set;
		}

		public override bool IsMet (DistrictViewModel district)
		{
			// Compares identifiers as exact strings.
			return district.Identifier.Equals (districtId.Value);
		}
	}

	[Group ("District")]
	public class HasScandal : EventCondition
	{
		public override bool IsMet (DistrictViewModel district)
		{
			// This investigation uses a district and looks for the display count of the scandal.
			var scandal = district.FindScandal (CurrentCandidate.Identifier);
			// Met only when the current candidate's scandal in this district has been displayed at
			// least once.
			return scandal.DisplayCount > 0;
		}
	}
		
	[Group ("Patron")]
	public class HasPatron : EventCondition
	{
		[TextHint ("The name of the patron to check on whether the district has it.")]
		[NotEmptyString]
		public NamedString patronName
		{
			get;
			set;
		}

		public override bool IsMet (DistrictViewModel district)
		{
			var patron = district.FindPatronByName (patronName.Value);
			return patron != null;
		}
	}
		
	[Group ("Patron")]
	public class HasPatronType : EventCondition
	{
		[TextHint ("The name of the patron to check on whether the district has it.")]
		[NotEmptyString]
		public NamedString patronType
		{
			get;
			set;
		}

		public override bool IsMet (DistrictViewModel district)
		{
			Assertion.AssertNotEmpty (patronType.Value);

			// The configured text is converted to a patron type, and the condition holds if the
			// district has any patron of that type.
			var ppType = PatronUtils.ConvertToPatronType (patronType.Value);
			var patron = district.FindPatronByType (ppType);
			return patron != null;
		}
	}
		
	[Group ("Concern")]
	public class HasConcern : EventCondition
	{
		[TextHint ("The concern to check on whether the district has it.")]
		[NotEmptyString]
		public NamedString concernName
		{
			get;
			set;
		}

		public override bool IsMet (DistrictViewModel district)
		{
			return district.HasConcern (concernName.Value);
		}
	}
		
	[Group ("Candidate")]
	internal class FundsIsLessThan : EventCondition
	{
		[TextHint ("The amount of funds to compare to. Must be greater than zero.")]
		[GreaterThanZero]
		public NamedInt compareValue
		{
			get;
			set;
		}

		public override bool IsMet (DistrictViewModel district)
		{
			// Strict: with Money 100 and compareValue 100, the result is false.
			return this.CurrentCandidate.Money < this.compareValue.Value;
		}
	}

	[Group ("Candidate")]
	internal class FundsIsMoreThan : EventCondition
	{
		[TextHint ("The amount of funds to compare to. Must be greater than zero.")]
		[GreaterThanZero]
		public NamedInt compareValue
		{
			get;
			set;
		}

		public override bool IsMet (DistrictViewModel district)
		{
			return this.CurrentCandidate.Money > this.compareValue.Value;
		}
	}
		
	[Group ("Candidate")]
	internal class OpponentLeadGreaterThan : EventCondition
	{
		public NamedInt	compareValue
		{
			get;
			set;
		}
		
		public override bool IsMet (DistrictViewModel district)
		{
			// The district only leads to the manager. The lead is computed over every district of
			// the current map.
			int lead = ResolveOpponentLead (district.ParentDistrictsManager);
			return lead > compareValue.Value;
		}
		
		private int ResolveOpponentLead (DistrictsManagerViewModel districtsManager)
		{
			var opponent = CurrentCandidate.Opponent;
			int totalReputation = 0;
			int totalOpponentReputation = 0;

			for (int i = 0; i < districtsManager.CurrentMapDistricts.Count; i++)
			{
				var districtViewModel = districtsManager.CurrentMapDistricts [i];
				var reputationViewModel = districtViewModel.FindReputation (CurrentCandidate.Identifier);

				totalReputation += reputationViewModel.Value;

				var opponentReputation = districtViewModel.FindReputation (opponent.Identifier);
				totalOpponentReputation += opponentReputation.Value;
			}
			
			// Opponent total minus candidate total, so the result is negative when the candidate
			// is ahead. For example, candidate 30 + 20 = 50 and opponent 25 + 40 = 65 give a lead
			// of 15, which is met for compareValue 10.
			return totalOpponentReputation - totalReputation;
		}
	}

	[Group ("District")]
	public class PopulationToReputationDifferenceGreaterThan : EventCondition
	{
		public NamedInt compareValue
		{
			get;
			set;
		}

		public override bool IsMet (DistrictViewModel district)
		{
			var reputation = district.FindReputation (CurrentCandidate.Identifier);
			// This is the share of the population the candidate has not yet won. For example,
			// population 1000 and reputation 700 give 300, which is met for compareValue 250.
			return district.Population - reputation.Value > compareValue.Value;
		}
	}

	[Group ("District")]
	internal class ReputationIsLessThan : EventCondition
	{
		[TextHint ("The amount of reputation to compare to. Must be greater than zero.")]
		[GreaterThanZero]
		public NamedInt compareValue
		{
			get;
			set;
		}

		public override bool IsMet (DistrictViewModel district)
		{
			var reputation = district.FindReputation (CurrentCandidate.Identifier);
			// Reads the current candidate's reputation in this district only. The comparison is
			// strict.
			return reputation.Value < this.compareValue.Value;
		}
	}

	[Group ("District")]
	internal class ReputationIsMoreThan : EventCondition
	{
		[TextHint ("The amount of reputation to compare to. Must be greater than zero.")]
		[GreaterThanZero]
		public NamedInt compareValue
		{
			get;
			set;
		}

		public override bool IsMet (DistrictViewModel district)
		{
			var reputation = district.FindReputation (CurrentCandidate.Identifier);
			return reputation.Value > compareValue.Value;
		}
	}
}
