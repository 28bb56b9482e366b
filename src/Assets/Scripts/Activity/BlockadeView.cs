/*
 * Player-facing blockade panel. SetStaffRequester supplies the acting staff. Setting a district
 * then shows which opponent staff stand in neighboring districts and enables Go only if the
 * candidate can pay. The plus and minus controls move the turn count between 1 and 5 and reprice
 * it through BlockadeController. The static DoBlockadeExecuted plays the token animation, status
 * popup and smoke effect.
 */
using UnityEngine;
using UnityEngine.UI;
using Game;
using Common;
using Common.Query;
using Common.Signal;

public class BlockadeView : BlockadeViewViewBase {
	/// <summary>
	/// These slot objects are paired by index with worldCharacters, and both need at least as many
	/// entries as the opponent has staff.
	/// </summary>
	[SerializeField] private GameObject[] worldCharactersRoot;
	[SerializeField] private Image[] worldCharacters;
	[SerializeField] private Text noNearbyOpponentLabel;
	[SerializeField] private Button goButton;
	[SerializeField] private Text numberOfTurnsLabel;
	[SerializeField] private Text budgetLabel;
	
	private StaffTokenView staffRequester;
	private const string DAYS = "Days";
	
	/// <summary>
	/// This is the blockade length chosen on the panel, kept within 1 to 5 by IncreaseBudget and
	/// DecreaseBudget.
	/// </summary>
	private int currentNumberOfTurns = 1;
	
	public BlockadeView () {}

	public override void Awake () {
		base.Awake();
		
		Assertion.Assert(worldCharactersRoot.Length > 0);
		Assertion.Assert(worldCharacters.Length > 0);
		Assertion.Assert(noNearbyOpponentLabel);
		Assertion.AssertNotNull(numberOfTurnsLabel);
		Assertion.AssertNotNull(budgetLabel);
		Assertion.AssertNotNull(goButton);
	}
	
	/// <summary>
	/// Call this before a district is set, since the district refresh reads Blockade.Staff.
	/// </summary>
	public void SetStaffRequester (StaffTokenView staffRequester) {
		this.staffRequester = staffRequester;
		Assertion.AssertNotNull(this.staffRequester);
		
		ExecuteSetStaff(this.staffRequester.Staff);
	}

	public override void SetDistrictExecuted () {
		base.SetDistrictExecuted();
		
		if (Blockade.District == null) {
			return;
		}

		UpdateNearbyStaffView();
		
		UpdateGoButton();
	}

	/// <summary>
	/// Both labels are rebuilt from currentNumberOfTurns through BlockadeController, with a funds
	/// icon markup placed before the price.
	/// </summary>
	public override void BudgetChanged (int value) {
		budgetLabel.text = "<a name=\"Funds\"><quad class=\"funds\"></a> " + BlockadeController.ResolveBudget(currentNumberOfTurns);
		numberOfTurnsLabel.text = currentNumberOfTurns + " " + LocalizationCenter.GetTranslation(DAYS);
	}
	
	public void IncreaseBudget () {
		int resourceBudget = BlockadeController.ResolveBudget(currentNumberOfTurns);
		if (currentNumberOfTurns >= 5) {
			return;
		}
		++currentNumberOfTurns;
		
		UpdateBudgetRow();
	}

	public void DecreaseBudget () {
		if (currentNumberOfTurns <= 1) return;
		--currentNumberOfTurns;
		
		UpdateBudgetRow();
	}
	
	/// <summary>
	/// The new price is written to the model and the Go button is re-checked, since affordability
	/// changes with the turn count.
	/// </summary>
	private void UpdateBudgetRow () {
		Blockade.Budget = BlockadeController.ResolveBudget(currentNumberOfTurns);
		
		UpdateGoButton();
	}

	private void UpdateGoButton () {
		StaffViewModel staff = Blockade.Staff;
		// Go is enabled when the candidate's money covers the budget; otherwise the hover text id
		// points to the lack of funds.
		bool enabled = staff.ParentCandidate.Money >= Blockade.Budget;
		goButton.interactable = enabled;
		
		HoverTextDispatcher dispatcher = goButton.GetComponent<HoverTextDispatcher>();
		dispatcher.TextId = enabled ? string.Empty : "NotEnoughFunds";
	}
	
	private void UpdateNearbyStaffView () {
		// All slots are hidden first, so staff that are no longer nearby drop off the panel.
		for (int i = 0; i < worldCharacters.Length; i++) {
			worldCharactersRoot[i].gameObject.Deactivate();
		}
		
		CandidateViewModel opponent = Blockade.Staff.ParentCandidate.Opponent;
		DistrictViewModel currentDistrict = Blockade.District;
		bool shown = false;
		// Slot i matches opponent staff i, so a staff outside the neighborhood leaves its slot
		// hidden rather than shifting the others up.
		for (int i = 0; i < opponent.StaffList.Count; i++) {
			StaffViewModel staff = opponent.StaffList[i];
			if (!currentDistrict.IsNeighbor(staff.CurrentDistrict)) continue;

			worldCharacters[i].sprite = SpritePool.ResolveSprite("GetWorldCharacterSprite", staff.CharacterAvatar);
			worldCharactersRoot[i].gameObject.Activate();
			
			shown = true;
		}
		
		if (shown) {
			noNearbyOpponentLabel.gameObject.Deactivate();
		} else {
			noNearbyOpponentLabel.gameObject.Activate();
		}
	}
	
	public override void ExecuteDoBlockade () {
		CoreUtils.DispatchExecutionSignal(GameSignals.BEFORE_ACTION_EXECUTION, "Blockade", Blockade.Staff.ParentCandidate, Blockade.District);
		
		// The chosen turn count is pushed into the model just before base execution, so the
		// blockade uses the panel's latest value.
		ExecuteSetNumberOfTurns(currentNumberOfTurns);

		base.ExecuteDoBlockade();
		
		CoreUtils.DispatchExecutionSignal(GameSignals.AFTER_ACTION_EXECUTION, "Blockade", Blockade.Staff.ParentCandidate, Blockade.District);
	}
	
	public override void DoBlockadeExecuted () {
		GameSignals.TOGGLE_OFF_BLOCKADE.Dispatch();
		GameSignals.OPEN_ACTIONS_PANEL_NO_PARAMETERS.Dispatch();
		// The shared after-execution effects run once the panel is toggled off and the actions
		// panel is reopened.
		DoBlockadeExecuted(Blockade, staffRequester);
	}

	private static readonly IntGameVariable BLOCKADE_TEXT_COUNT = new IntGameVariable("BlockadeTextCount");

	public static void DoBlockadeExecuted (BlockadeViewModel blockade, StaffTokenView staffView) {
		staffView.Blockade();

		Signal showStatus = GameSignals.SHOW_DISTRICT_STATUS;
		showStatus.ClearParameters();
		showStatus.AddParameter("StaffViewModel", staffView.Staff);
		showStatus.AddParameter("WorldPosition", staffView.WorldPosition);
		showStatus.AddParameter("DistrictId", blockade.District.Identifier);
		string statusTextFormat = LocalizationCenter.GetTranslation("BlockadedStatus");
		showStatus.AddParameter("StatusText", string.Format(statusTextFormat, blockade.NumberOfTurns));
		// Random.Range with ints excludes the maximum, so the keys run from BlockadeText0 up to
		// one below BlockadeTextCount.
		int randomText = UnityEngine.Random.Range(0, BLOCKADE_TEXT_COUNT.Value);
		string randomTextKey = "BlockadeText/BlockadeText" + randomText;
		string blockadeText = LocalizationCenter.GetTranslation(randomTextKey);
		showStatus.AddParameter("ActionText", blockadeText);
		showStatus.Dispatch();
		
		Signal smokeCloud = GameSignals.PLAY_ONE_SHOT_EFFECT;
		smokeCloud.ClearParameters();
		smokeCloud.AddParameter("Name", "BlockadeSmoke");
		smokeCloud.AddParameter("ParentTransform", staffView.WorldTransform);
		smokeCloud.Dispatch();
	}
}
