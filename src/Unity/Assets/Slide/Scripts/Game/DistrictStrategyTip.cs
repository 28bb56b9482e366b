namespace Game {
	/// <summary>
	/// A strategy tip shown at the end of the week about a district where it applies to the candidate.
	/// </summary>
	public abstract class DistrictStrategyTip {
		private readonly string termId;

		protected DistrictStrategyTip(string termId) {
			this.termId = termId;
		}

		// Localization term of the tip's text
		public string TermId {
			get { return termId; }
		}

		public abstract bool IsMet(DistrictViewModel district, CandidateViewModel candidate);

		protected static int GetRelationship(DistrictViewModel district, PatronType type, CandidateViewModel candidate) {
			return district.FindPatronByType(type).FindRelationship(candidate.Identifier).Value;
		}
	}

	// The opponent has done more actions in the district than the candidate.
	public class ActionCountTip : DistrictStrategyTip {
		public ActionCountTip() : base("WeekendReport/WeekendReport.ActionCount") {
		}

		public override bool IsMet(DistrictViewModel district, CandidateViewModel candidate) {
			return district.FindActionCount(candidate.Opponent.Identifier).Value > district.FindActionCount(candidate.Identifier).Value;
		}
	}

	// The candidate leads the popularity patron of the district.
	public class LeadingPopularPatronTip : DistrictStrategyTip {
		public LeadingPopularPatronTip() : base("WeekendReport/WeekendReport.LeadingPopularPatron") {
		}

		public override bool IsMet(DistrictViewModel district, CandidateViewModel candidate) {
			return GetRelationship(district, PatronType.Popularity, candidate) > GetRelationship(district, PatronType.Popularity, candidate.Opponent);
		}
	}

	// The opponent has more support than the candidate from the district's patron of the type.
	public class LessPatronSupportTip : DistrictStrategyTip {
		private readonly PatronType patronType;

		public LessPatronSupportTip(PatronType patronType, string termId) : base(termId) {
			this.patronType = patronType;
		}

		public override bool IsMet(DistrictViewModel district, CandidateViewModel candidate) {
			return GetRelationship(district, patronType, candidate) < GetRelationship(district, patronType, candidate.Opponent);
		}
	}

	// The patrons of the district are on average closer to the opponent.
	public class LosingAveragePatronTip : DistrictStrategyTip {
		public LosingAveragePatronTip() : base("WeekendReport/WeekendReport.LosingAveragePatron") {
		}

		public override bool IsMet(DistrictViewModel district, CandidateViewModel candidate) {
			return district.GetAveragePatronRelationship(candidate.Identifier) < district.GetAveragePatronRelationship(candidate.Opponent.Identifier);
		}
	}

	// The district is concerned with an issue of the candidate's platform.
	public class MatchingPlatformTip : DistrictStrategyTip {
		public MatchingPlatformTip() : base("WeekendReport/WeekendReport.MatchingPlatform") {
		}

		public override bool IsMet(DistrictViewModel district, CandidateViewModel candidate) {
			return DistrictViewModel.ResolveIssuesMatch(candidate, district) > 0;
		}
	}

	// The district is the opponent's bailiwick.
	public class OpponentBailiwickTip : DistrictStrategyTip {
		public OpponentBailiwickTip() : base("WeekendReport/WeekendReport.OpponentBailiwick") {
		}

		public override bool IsMet(DistrictViewModel district, CandidateViewModel candidate) {
			return district.IsBailiwick(candidate.Opponent.Identifier);
		}
	}

	// The opponent has scandals in the district.
	public class OpponentScandalTip : DistrictStrategyTip {
		public OpponentScandalTip() : base("WeekendReport/WeekendReport.OpponentScandal") {
		}

		public override bool IsMet(DistrictViewModel district, CandidateViewModel candidate) {
			return district.FindScandal(candidate.Opponent.Identifier).TokenCount > 0;
		}
	}

	// The district is a funds source of the candidate.
	public class RaiseFundsTip : DistrictStrategyTip {
		public RaiseFundsTip() : base("WeekendReport/WeekendReport.RaiseFunds") {
		}

		public override bool IsMet(DistrictViewModel district, CandidateViewModel candidate) {
			return district.IsFundsSource(candidate.Identifier);
		}
	}

	// The candidate has scandals in the district.
	public class ScandalTip : DistrictStrategyTip {
		public ScandalTip() : base("WeekendReport/WeekendReport.Scandal") {
		}

		public override bool IsMet(DistrictViewModel district, CandidateViewModel candidate) {
			return district.FindScandal(candidate.Identifier).TokenCount > 0;
		}
	}
}
