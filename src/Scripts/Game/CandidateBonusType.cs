/*
 * Defines a fixed set of bonus types, each pairing the type name used in bonus data with a
 * function that renders that bonus as HyperText markup. Convert finds the instance whose Name
 * equals a bonus's Type string by scanning ALL. GenerateDisplay then runs that instance's
 * generator with the bonus and whether the candidate is the first one. Most generators read a
 * BonusRate fraction, add a "+" when it is not negative, show it as a whole percent, and append a
 * link anchor with a quad icon. For many types the quad class switches between a player variant
 * and an opponent variant.
 */
using System;
using Common;
using Common.Query;

namespace Game
{
	public class CandidateBonusType
	{
		/// <summary>
		/// Matched exactly by Convert against the bonus data's Type. Convert returns the first
		/// match in ALL, so a repeated name would hide the later instance.
		/// </summary>
		private readonly string name;

		private readonly DisplayGenerator displayGenerator;

		/// <summary>
		/// The constructor is private, so the static fields below are the only instances that can
		/// exist.
		/// </summary>
		private CandidateBonusType(string name, DisplayGenerator displayGenerator)
		{
			this.name = name;
			this.displayGenerator = displayGenerator;
		}

		/// <summary>
		/// BonusRate 0.15 renders as "+15%" followed by the rally link and quad.
		/// </summary>
		public static readonly CandidateBonusType NON_CONCERN_RALLY_RESULT = new CandidateBonusType("NonConcernRallyResult",
			(CandidateBonusData bonus, bool isFirstCandidate) =>
			{
				float percentage = bonus.GetParameterAsFloat("BonusRate");
				return string.Format("{0}{1} <a name=\"CandidateBonus/RallyResult\"><quad class=\"rally\"></a>", ResolveSign(percentage), ToPercentText(percentage));
			});

		public static readonly CandidateBonusType NON_CONCERN_RALLY_RESULT_GLOBAL = new CandidateBonusType("NonConcernRallyResultGlobal",
			(CandidateBonusData bonus, bool isFirstCandidate) =>
			{
				float percentage = bonus.GetParameterAsFloat("BonusRate");
				// The first candidate gets the "rally_global" icon; any other candidate gets
				// "rally_global_opponent".
				string classOfPlayer = isFirstCandidate ? "rally_global" : "rally_global_opponent";
				return string.Format("{0}{1} <a name=\"CandidateBonus/RallyResult\"><quad class=\"{2}\"></a>", ResolveSign(percentage), ToPercentText(percentage), classOfPlayer);
			});

		public static readonly CandidateBonusType RALLY_RESULT = new CandidateBonusType("RallyResult",
			(CandidateBonusData bonus, bool isFirstCandidate) =>
			{
				// ConcernName is used twice: as the link target under "Concerns/" and, lowercased,
				// as the quad class. For example, "Health" links to Concerns/Health with class
				// "health".
				string concernName = bonus.GetParameter("ConcernName");
				Assertion.AssertNotEmpty(concernName);
				float percentage = bonus.GetParameterAsFloat("BonusRate");
				return string.Format("{0}{1} <a name=\"CandidateBonus/RallyResult\"><quad class=\"rally\"></a><a name=\"Concerns/{2}\"><quad class=\"{3}\" /></a>", ResolveSign(percentage), ToPercentText(percentage), concernName, concernName.ToLower());
			});

		public static readonly CandidateBonusType RALLY_RESULT_GLOBAL = new CandidateBonusType("RallyResultGlobal",
			(CandidateBonusData bonus, bool isFirstCandidate) =>
			{
				string concernName = bonus.GetParameter("ConcernName");
				Assertion.AssertNotEmpty(concernName);
				float percentage = bonus.GetParameterAsFloat("BonusRate");
				// The global variant builds its quad class through ResolveConcernQuadText, so
				// "Health" becomes "health_global".
				return string.Format("{0}{1} <a name=\"CandidateBonus/RallyResult\"><quad class=\"rally_global\"></a><a name=\"Concerns/{2}\"><quad class=\"{3}\" /></a>", ResolveSign(percentage), ToPercentText(percentage), concernName, ResolveConcernQuadText(concernName));
			});

		public static readonly CandidateBonusType BRIBE_RESULT = new CandidateBonusType("BribeResult",
			(CandidateBonusData bonus, bool isFirstCandidate) =>
			{
				float percentage = bonus.GetParameterAsFloat("BonusRate");
				return string.Format("{0}{1} <a name=\"CandidateBonus/BribeResult\"><quad class=\"bribe\" /></a>", ResolveSign(percentage), ToPercentText(percentage));
			});

		public static readonly CandidateBonusType BRIBE_RESULT_GLOBAL = new CandidateBonusType("BribeResultGlobal",
			(CandidateBonusData bonus, bool isFirstCandidate) =>
			{
				float percentage = bonus.GetParameterAsFloat("BonusRate");
				// The opponent class here is "bribe_opponent", not "bribe_global_opponent".
				string classOfPlayer = isFirstCandidate ? "bribe_global" : "bribe_opponent";
				return string.Format("{0}{1} <a name=\"CandidateBonus/BribeResult\"><quad class=\"{2}\" /></a>", ResolveSign(percentage), ToPercentText(percentage), classOfPlayer);
			});

		public static readonly CandidateBonusType RAISE_FUNDS_RESULT = new CandidateBonusType("RaiseFundsResult",
			(CandidateBonusData bonus, bool isFirstCandidate) =>
			{
				float percentage = bonus.GetParameterAsFloat("BonusRate");
				return string.Format("{0}{1} <a name=\"CandidateBonus/RaiseFundsResult\"><quad class=\"raisefunds\" /></a>", ResolveSign(percentage), ToPercentText(percentage));
			});

		public static readonly CandidateBonusType RAISE_FUNDS_RESULT_GLOBAL = new CandidateBonusType("RaiseFundsResultGlobal",
			(CandidateBonusData bonus, bool isFirstCandidate) =>
			{
				float percentage = bonus.GetParameterAsFloat("BonusRate");
				string classOfPlayer = isFirstCandidate ? "raisefunds_global" : "raisefunds_opponent";
				return string.Format("{0}{1} <a name=\"CandidateBonus/RaiseFundsResult\"><quad class=\"{2}\" /></a>", ResolveSign(percentage), ToPercentText(percentage), classOfPlayer);
			});

		public static readonly CandidateBonusType FUNDS_GLOBAL = new CandidateBonusType("FundsGlobal",
			(CandidateBonusData bonus, bool isFirstCandidate) =>
			{
				float percentage = bonus.GetParameterAsFloat("BonusRate");
				return string.Format("{0}{1} <a name=\"CandidateBonus/RaiseFundsResult\"><quad class=\"funds_global\" /></a>", ResolveSign(percentage), ToPercentText(percentage));
			});

		public static readonly CandidateBonusType CAMPAIGN_RESULT = new CandidateBonusType("CampaignResult",
			(CandidateBonusData bonus, bool isFirstCandidate) =>
			{
				float percentage = bonus.GetParameterAsFloat("BonusRate");
				return string.Format("{0}{1} <a name=\"CandidateBonus/CampaignResult\"><quad class=\"campaign\" /></a>", ResolveSign(percentage), ToPercentText(percentage));
			});

		public static readonly CandidateBonusType CAMPAIGN_RESULT_GLOBAL = new CandidateBonusType("CampaignResultGlobal",
			(CandidateBonusData bonus, bool isFirstCandidate) =>
			{
				float percentage = bonus.GetParameterAsFloat("BonusRate");
				string classOfPlayer = isFirstCandidate ? "campaign_global" : "campaign_global_opponent";
				return string.Format("{0}{1} <a name=\"CandidateBonus/CampaignResult\"><quad class=\"{2}\" /></a>", ResolveSign(percentage), ToPercentText(percentage), classOfPlayer);
			});

		public static readonly CandidateBonusType GIFT_RESULT = new CandidateBonusType("GiftResult",
			(CandidateBonusData bonus, bool isFirstCandidate) =>
			{
				float percentage = bonus.GetParameterAsFloat("BonusRate");
				return string.Format("{0}{1} <a name=\"CandidateBonus/GiftResult\"><quad class=\"gift\" /></a>", ResolveSign(percentage), ToPercentText(percentage));
			});

		public static readonly CandidateBonusType ACTION_COST_MODIFIER = new CandidateBonusType("ActionCostModifier",
			(CandidateBonusData bonus, bool isFirstCandidate) =>
			{
				float percentage = bonus.GetParameterAsFloat("BonusRate");
				// The signed percent and funds icon are inserted into the localized template
				// wherever the translation holds {0}.
				string template = LocalizationCenter.GetTranslation("XToActionPrices");
				string sentence = ResolveSign(percentage) + ToPercentText(percentage) + " <a name=\"Funds\"><quad class=\"funds_global\"></a>";
				return string.Format(template, sentence);
			});

		public static readonly CandidateBonusType STAFF_PERCENTAGE_SALARY_MODIFIER = new CandidateBonusType("StaffSalaryModifier",
			(CandidateBonusData bonus, bool isFirstCandidate) =>
			{
				float percentage = bonus.GetParameterAsFloat("BonusRate");
				string sentence = ResolveSign(percentage) + ToPercentText(percentage) + " <a name=\"PercentageSalary\"><quad class=\"staff_pay\"></a>";
				return string.Format(sentence);
			});

		public static readonly CandidateBonusType SCANDAL_CHECK = new CandidateBonusType("ScandalCheck",
			(CandidateBonusData bonus, bool isFirstCandidate) =>
			{
				float percentage = bonus.GetParameterAsFloat("BonusRate");
				string classOfPlayer = isFirstCandidate ? "reveal_scandal" : "reveal_enemy_scandal";
				return string.Format("{0}{1} <a name=\"CandidateBonus/ChanceRevealScandal\"><quad class=\"{2}\" /></a>", ResolveSign(percentage), ToPercentText(percentage), classOfPlayer);
			});

		public static readonly CandidateBonusType OPPONENT_SCANDAL_CHECK = new CandidateBonusType("OpponentScandalCheck",
			(CandidateBonusData bonus, bool isFirstCandidate) =>
			{
				float percentage = bonus.GetParameterAsFloat("BonusRate");
				return string.Format("{0}{1} <a name=\"CandidateBonus/ChanceOpponentRevealScandal\"><quad class=\"reveal_enemy_scandal\" /></a>", ResolveSign(percentage), ToPercentText(percentage));
			});

		public static readonly CandidateBonusType ADD_COMMAND_POINTS = new CandidateBonusType("AddCommandPoints",
			(CandidateBonusData bonus, bool isFirstCandidate) =>
			{
				// Amount is an integer and is shown as a plain count without a percent sign. For
				// example, 2 renders as "+2", and -1 renders as "-1" because the minus comes from
				// the number itself.
				int amount = bonus.GetParameterAsInt("Amount");
				return string.Format("{0}{1} <a name=\"CandidateBonus/CommandPointsResource\"><quad class=\"commandpoints\" /></a>", ResolveSign(amount), amount);
			});

		public static readonly CandidateBonusType COMMAND_COST_MODIFIER = new CandidateBonusType("CommandCostModifier",
			(CandidateBonusData bonus, bool isFirstCandidate) =>
			{
				int amount = bonus.GetParameterAsInt("Amount");
				string template =  LocalizationCenter.GetTranslation("XToActivateStaff");
				// The signed text comes from TextUtils.AsSignedText rather than ResolveSign, and
				// is then placed into the localized template.
				string sentence = string.Format("{0} <a name=\"CommandPoints\"><quad class=\"commandpoints\" /></a>", TextUtils.AsSignedText(amount));
				return string.Format(template, sentence);
			});

		public static readonly CandidateBonusType SALARY_MODIFIER = new CandidateBonusType("SalaryModifier",
			(CandidateBonusData bonus, bool isFirstCandidate) =>
			{
				int amount = bonus.GetParameterAsInt("Amount");
				string template =  LocalizationCenter.GetTranslation("XToEachStaffSalary");
				string sentence = string.Format("{0} <a name=\"Funds\"><quad class=\"funds\" /></a>", TextUtils.AsSignedText(amount));
				return string.Format(template, sentence);
			});

		public static readonly CandidateBonusType STARTING_FUNDS_MODIFIER = new CandidateBonusType("StartingFundsModifier",
			(CandidateBonusData bonus, bool isFirstCandidate) =>
			{
				int amount = bonus.GetParameterAsInt("Amount");
				string template = LocalizationCenter.GetTranslation("XToStartingFunds");
				// The amount is formatted by TextUtils.AsKiloSignedText, and the translated
				// template text becomes the anchor's name.
				return string.Format("{0} <a name=\"" + template + "\"><quad class=\"starting_funds\" /></a>", TextUtils.AsKiloSignedText(amount));
			});

		public static readonly CandidateBonusType PATRON_GLOBAL = new CandidateBonusType("PatronGlobal",
			(CandidateBonusData bonus, bool isFirstCandidate) =>
			{
				float percentage = bonus.GetParameterAsFloat("BonusRate");
				string classOfPlayer = isFirstCandidate ? "patron_global" : "patron_opponent";
				return string.Format("{0}{1} <a name=\"CandidateBonus/GiftResult\"><quad class=\"{2}\" /></a>", ResolveSign(percentage), ToPercentText(percentage), classOfPlayer);
			});

		public static readonly CandidateBonusType INQUISITIVE_GLOBAL = new CandidateBonusType("Inquisitive",
			 (CandidateBonusData bonus, bool isFirstCandidate) =>
			 {
				 float percentage = bonus.GetParameterAsFloat("BonusRate");
				 string classOfPlayer = isFirstCandidate ? "inquisitive" : "inquisitive_opponent";
				 return string.Format("{0}{1} <a name=\"CandidateBonus/ReportDamage\"><quad class=\"{2}\" /></a>", ResolveSign(percentage), ToPercentText(percentage), classOfPlayer);
			 });

		public static readonly CandidateBonusType COMMUNITY_LEADER = new CandidateBonusType("CommunityLeader",
			 (CandidateBonusData bonus, bool isFirstCandidate) =>
			 {
				 float percentage = bonus.GetParameterAsFloat("BonusRate");
				 string classOfPlayer = isFirstCandidate ? "community_leader" : "community_leader_opponent";
				 return string.Format("{0}{1} <a name=\"CandidateBonus/PeoplePowerResult\"><quad class=\"{2}\" /></a>", ResolveSign(percentage), ToPercentText(percentage), classOfPlayer);
			 });

		public static readonly CandidateBonusType DEMAGOGUE = new CandidateBonusType("Demagogue",
			(CandidateBonusData bonus, bool isFirstCandidate) =>
			{
				// Reads "Amount" rather than BonusRate, but still treats it as a fraction, so an
				// Amount of 0.1 renders as "+10%".
				float percentage = bonus.GetParameterAsFloat("Amount");
				string classOfPlayer = isFirstCandidate ? "demagogue" : "demagogue_opponent";
				return string.Format("{0}{1} <a name=\"CandidateBonus/InspireBonus\"><quad class=\"{2}\" /></a>", ResolveSign(percentage), ToPercentText(percentage), classOfPlayer);
			});

		public static readonly CandidateBonusType LAZY = new CandidateBonusType("Lazy",
			(CandidateBonusData bonus, bool isFirstCandidate) =>
			{
				int amount = bonus.GetParameterAsInt("Amount");
				string classOfPlayer = isFirstCandidate ? "lazy" : "lazy_opponent";
				// Uses the same integer-count format as ADD_COMMAND_POINTS, but the icon class
				// varies by candidate.
				return string.Format("{0}{1} <a name=\"CandidateBonus/CommandPointsResource\"><quad class=\"{2}\" /></a>", ResolveSign(amount), amount, classOfPlayer);
			});

		public static readonly CandidateBonusType AVAILABLE_FUNDS_POSITIVE = new CandidateBonusType("AvailableFundsPositive",
			 (CandidateBonusData bonus, bool isFirstCandidate) =>
			 {
				 float percentage = bonus.GetParameterAsFloat("BonusRate");
				 string classOfPlayer = isFirstCandidate ? "available_funds_positive" : "available_funds_positive_opponent";
				 return string.Format("{0}{1} <a name=\"CandidateBonus/AvailableFundsEffect\"><quad class=\"{2}\" /></a>", ResolveSign(percentage), ToPercentText(percentage), classOfPlayer);
			 });

		public static readonly CandidateBonusType AVAILABLE_FUNDS_NEGATIVE = new CandidateBonusType("AvailableFundsNegative",
			 (CandidateBonusData bonus, bool isFirstCandidate) =>
			 {
				 float percentage = bonus.GetParameterAsFloat("BonusRate");
				 string classOfPlayer = isFirstCandidate ? "available_funds_negative" : "available_funds_negative_opponent";
				 return string.Format("{0}{1} <a name=\"CandidateBonus/AvailableFundsEffect\"><quad class=\"{2}\" /></a>", ResolveSign(percentage), ToPercentText(percentage), classOfPlayer);
			 });

		/// <summary>
		/// Every generator receives the bonus and whether the candidate is the first one; several
		/// generators ignore the flag.
		/// </summary>
		private delegate string DisplayGenerator(CandidateBonusData bonusData, bool isFirstCandidate);

		/// <summary>
		/// Convert searches only this array, so a new type must also be listed here. Otherwise
		/// Convert raises an assertion and returns null for its name.
		/// </summary>
		private static readonly CandidateBonusType[] ALL = new[]{
			NON_CONCERN_RALLY_RESULT,
			NON_CONCERN_RALLY_RESULT_GLOBAL,
			RALLY_RESULT,
			RALLY_RESULT_GLOBAL,
			BRIBE_RESULT,
			BRIBE_RESULT_GLOBAL,
			RAISE_FUNDS_RESULT,
			RAISE_FUNDS_RESULT_GLOBAL,
			FUNDS_GLOBAL,
			CAMPAIGN_RESULT,
			CAMPAIGN_RESULT_GLOBAL,
			GIFT_RESULT,
			ACTION_COST_MODIFIER,
			STAFF_PERCENTAGE_SALARY_MODIFIER,
			SCANDAL_CHECK,
			OPPONENT_SCANDAL_CHECK,
			ADD_COMMAND_POINTS,
			COMMAND_COST_MODIFIER,
			SALARY_MODIFIER,
			STARTING_FUNDS_MODIFIER,
			PATRON_GLOBAL,
			INQUISITIVE_GLOBAL,
			COMMUNITY_LEADER,
			DEMAGOGUE,
			LAZY,
			AVAILABLE_FUNDS_POSITIVE,
			AVAILABLE_FUNDS_NEGATIVE
		};

		public string Name
		{
			get { return name; }
		}

		private static string ResolveSign(float value)
		{
			// Zero counts as non-negative and gets "+", giving "+0%". Negative values get no
			// prefix because their own minus sign is printed.
			return value < 0 ? string.Empty : "+";
		}

		private static string ResolveConcernQuadText(string value)
		{
			return value.ToLower() + "_global";
		}

		private static string ToPercentText(float value)
		{
			// The int cast truncates toward zero. For example, 0.257 gives 25.7, which becomes
			// "25%", and -0.125 gives -12.5, which becomes "-12%".
			return (int)(100 * value) + "%";
		}

		public string GenerateDisplay(CandidateBonusData bonusData, bool isFirstCandidate)
		{
			return displayGenerator(bonusData, isFirstCandidate);
		}

		/// <summary>
		/// A linear, case-sensitive scan of ALL. An unknown name raises an assertion and then
		/// returns null to the caller.
		/// </summary>
		public static CandidateBonusType Convert(string bonusName)
		{
			for(int i = 0; i < ALL.Length; ++i)
			{
				if(ALL[i].Name.Equals(bonusName))
				{
					return ALL[i];
				}
			}
			Assertion.Assert(false, "Can't find CandidateBonusType with name " + bonusName);
			return null;
		}

	}
}
