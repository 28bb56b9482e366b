/*
 * Drives the fabricate panel. When the district is set, the execute button depends on whether the
 * candidate can afford the budget, and up to two scandal tokens of the district are shown.
 * Execution wraps the base call in before and after "Fabricate" signals. Completion closes the
 * panel, reopens the actions panel and runs DoAfterExecution. That resolves the staff token, plays
 * its fabricate animation, shows a scandal popup with a random text naming the opponent, and plays
 * a speech effect.
 */
using UnityEngine;
using UnityEngine.UI;

using Common;
using Common.Query;
using Common.Signal;
using Game;

public class FabricateView : FabricateViewViewBase
{
	[SerializeField]
	private ScandalTokenDisplay[] scandalDisplays = default(ScandalTokenDisplay[]);

	[SerializeField]
	private Text budgetLabel = default(Text);

	[SerializeField]
	private Button executeButton = default(Button);

	public override void Awake()
	{
		base.Awake();

		// The scandal loop indexes these two displays directly.
		Assertion.Assert(scandalDisplays.Length == 2);
		Assertion.AssertNotNull(budgetLabel);
		Assertion.AssertNotNull(executeButton);
	}

	public override void SetDistrictExecuted()
	{
		base.SetDistrictExecuted();
		executeButton.interactable = Fabricate.Staff.ParentCandidate.CanAfford(Fabricate.Budget);

		// The loop is bounded by the district's scandal count, so it assumes the district has no
		// more than two scandals.
		for (int index = 0; index < Fabricate.District.Scandals.Count; index++)
		{
			scandalDisplays[index].UpdateDisplay(Fabricate.District.Scandals[index]);
		}
	}

	public override void BudgetChanged(int value)
	{
		// Appends inline markup after the comma-separated number.
		budgetLabel.text = TextUtils.AsCommaSeparated(value) + " <a name=\"Funds\"><quad class=\"funds\"></a>";
	}

	public override void DoFabricateExecuted()
	{
		GameSignals.TOGGLE_OFF_FABRICATE.Dispatch();

		GameSignals.OPEN_ACTIONS_PANEL_NO_PARAMETERS.Dispatch();

		DoAfterExecution(Fabricate);
	}

	private static string ResolveFabricatedScandal(string candidateName)
	{
		int index = Random.Range(0, fabricateTextCount.Value);
		string result = LocalizationCenter.GetTranslation("FabricateText/FabricateText" + index);
		// The chosen template receives the candidate name as its {0} argument.
		return string.Format(result, candidateName);
	}
    
	public override void ExecuteDoFabricate()
	{
		// The before and after signals bracket the base call, so listeners see the state on both
		// sides of the action.
		CoreUtils.DispatchExecutionSignal(GameSignals.BEFORE_ACTION_EXECUTION, "Fabricate",
				Fabricate.Staff.ParentCandidate, Fabricate.District);
		base.ExecuteDoFabricate();
		CoreUtils.DispatchExecutionSignal(GameSignals.AFTER_ACTION_EXECUTION, "Fabricate",
				Fabricate.Staff.ParentCandidate, Fabricate.District);
	}

	public static void DoAfterExecution(FabricateViewModel fabricate)
	{
		IQueryRequest request = QuerySystem.Start("ResolveStaffTokenView");
		request.AddParameter("StaffViewModel", fabricate.Staff);
		StaffTokenView staffView = QuerySystem.Complete<StaffTokenView>(request);
		staffView.Fabricate();

		Signal signal = GameSignals.SHOW_CANDIDATE_SCANDALS_STATUS;
		signal.ClearParameters();
		signal.AddParameter("WorldPosition", staffView.WorldPosition);
		signal.AddParameter("StaffAvatarName", staffView.Staff.CharacterAvatar);
		// The name placed in the text is the opponent of the staff's own candidate.
		signal.AddParameter("Text", ResolveFabricatedScandal(staffView.Staff.ParentCandidate.Opponent.Name));
		signal.AddParameter("DistrictId", fabricate.District.Identifier);
		signal.Dispatch();

		Signal fabricateSignal = GameSignals.PLAY_ONE_SHOT_EFFECT;
		fabricateSignal.ClearParameters();
		fabricateSignal.AddParameter("Name", "FabricateSpeech");
		fabricateSignal.AddParameter("ParentTransform", staffView.WorldTransform);
		fabricateSignal.Dispatch();
	}

	/// <summary>
	/// Number of fabricate text variants, read from the game variable FabricateTextCount.
	/// </summary>
	private static readonly IntGameVariable fabricateTextCount =
			new IntGameVariable("FabricateTextCount");
}
