/*
 * Drives the Gift panel: setting a district refreshes three patron tabs, the budget slider and the
 * go button. The button's enabled state and hover text follow the budget and the chosen patron's
 * relationship. The selected tab is held as an index and turned into a patron type for those
 * checks. Executing the gift is bracketed by before and after action signals. On completion the
 * panel closes, the actions panel reopens and ShowResult plays the staff animation, a relationship
 * popup and a hearts effect.
 */
using Common.Signal;
using Game;
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// View of the interface when the Gift action is selected.
/// </summary>
public class GiftView : GiftViewViewBase {
	/// <summary>
	/// Number of localized gift lines that ShowResult chooses from.
	/// </summary>
	static readonly IntGameVariable GIFT_TEXT_COUNT = new Game.IntGameVariable("GiftTextCount");

	[SerializeField]
	Toggle defaultSelectedPatronToggle = null;
	[SerializeField]
	PatronTab[] patronTabs = null;
	[SerializeField]
	StaffActionBudgetHandler budgetHandler = null;
	[SerializeField]
	Button goButton = null;
	[SerializeField]
	Text relationshipChangeLabel = null;
	/// <summary>
	/// Index of the tab last turned on; its default of 0 maps to Funds.
	/// </summary>
	int patronTabIndex;

	public override void Awake() {
		base.Awake();
		Assertion.AssertNotNull(defaultSelectedPatronToggle);
		// Tabs 0 to 2 are addressed directly, so exactly three are required.
		Assertion.Assert(patronTabs.Length == 3);
		Assertion.AssertNotNull(budgetHandler);
		Assertion.AssertNotNull(goButton);
		Assertion.AssertNotNull(relationshipChangeLabel);

		budgetHandler.SetBudgetSetter(delegate(int budget) {
			ExecuteSetBudget(budget);
		});
	}

	#region View
	public override void SetDistrictExecuted() {
		base.SetDistrictExecuted();
		// Every later step reads the district, so nothing is shown without one.
		if(Gift.District == null) {
			return;
		}
		// Unity's Toggle raises its change event only when the value actually changes, so turning
		// it off and then on makes its listeners run even if the default tab was already selected.
		defaultSelectedPatronToggle.isOn = false;
		defaultSelectedPatronToggle.isOn = true;
		string candidateIdentifier = Gift.Staff.ParentCandidate.Identifier;
		// Tab order fixes the patron types: 0 funds, 1 influence, 2 popularity, the same mapping
		// ResolvePatronType uses.
		patronTabs[0].UpdateDisplay(Gift.District.FindPatronByType(PatronType.Funds), candidateIdentifier, patronTabs[0].IsOn);
		patronTabs[1].UpdateDisplay(Gift.District.FindPatronByType(PatronType.Influence), candidateIdentifier, patronTabs[1].IsOn);
		patronTabs[2].UpdateDisplay(Gift.District.FindPatronByType(PatronType.Popularity), candidateIdentifier, patronTabs[2].IsOn);
		UpdateBudgetDisplay(Gift.Staff);
	}

	public override void ExecuteSetPatronType(PatronType patronType) {
		base.ExecuteSetPatronType(patronType);
		UpdateGoButton(patronType);
	}

	void ChangeAvatarSprite(Image image, PatronType type) {
		PatronViewModel patron = Gift.District.FindPatronByType(type);
		Sprite sprite = SpritePool.ResolveSprite("GetCharacterAvatarSprite", patron.AvatarId);
		image.sprite = sprite;
	}

	void UpdateBudgetDisplay(StaffViewModel staff) {
		budgetHandler.UpdateBudgetSlider(staff);
		UpdateGoButton(ResolvePatronType());
	}

	void UpdateGoButton(PatronType patronType) {
		DistrictViewModel district = Gift.District;
		PatronViewModel patron = district.FindPatronByType(patronType);
		RelationshipViewModel relationship = patron.FindRelationship(Gift.Staff.ParentCandidate.Identifier);
		// A relationship at 100 or more counts as full, so a gift is offered only below that.
		bool relationshipNotFull = relationship.Value < 100;
		bool canExecute = budgetHandler.Budget > 0f && relationshipNotFull;
		goButton.interactable = canExecute;

		HoverTextDispatcher hoverText = goButton.GetComponent<HoverTextDispatcher>();
		// Budget takes priority for the hover reason: with a budget of 0 the text asks for a
		// budget even if the relationship is also full; with a budget of 50 and a relationship of
		// 100 it shows the "XIsFull" pattern filled with the translated word for relationship.
		if(!canExecute) {
			if(budgetHandler.Budget <= 0f) {
				hoverText.ExplicitText = LocalizationCenter.GetTranslation("YouNeedToBudget");
			} else {
				var fullString = LocalizationCenter.GetTranslation("XIsFull");
				var relationshipString = LocalizationCenter.GetTranslation("Relationship");
				hoverText.ExplicitText = string.Format(fullString, relationshipString);
			}
		} else {
			hoverText.ExplicitText = string.Empty;
		}
	}

	public override void BudgetChanged(int value) {
		budgetHandler.UpdateView(value);
		// UpdateGoButton reads the district's patrons, so it is skipped until a district is set,
		// while the slider view still updates.
		if(Gift.District == null) {
			return;
		}
		UpdateGoButton(ResolvePatronType());
	}

	public override void RelationshipChangeChanged(int relationshipChangeValue) {
		relationshipChangeLabel.text = string.Format("+{0}", relationshipChangeValue);
	}
	#endregion

	#region Listeners
	public override void ExecuteDoGift() {
		// The task id follows the patron type, so both signals name the same gift task.
		string taskId = TaskIds.ResolveGiftTaskId(Gift.PatronType);
		CoreUtils.DispatchExecutionSignal(GameSignals.BEFORE_ACTION_EXECUTION, taskId, Gift.Staff.ParentCandidate, Gift.District);
		// Listeners get the before signal, then the base execution runs, then the after signal, so
		// they can observe state on both sides of the gift.
		base.ExecuteDoGift();
		CoreUtils.DispatchExecutionSignal(GameSignals.AFTER_ACTION_EXECUTION, taskId, Gift.Staff.ParentCandidate, Gift.District);
	}

	public override void DoGiftExecuted() {
		base.DoGiftExecuted();
		GameSignals.TOGGLE_OFF_GIFT.Dispatch();
		GameSignals.OPEN_ACTIONS_PANEL_NO_PARAMETERS.Dispatch();
		ShowResult(Gift, (StaffTokenView)_Staff);
	}
	#endregion

	#region ViewFunctions
	public static void ShowResult(GiftViewModel gift, StaffTokenView staffView) {
		staffView.Gift();
		PatronViewModel patron = gift.District.FindPatronByType(gift.PatronType);
		RelationshipViewModel relationship = patron.FindRelationship(gift.Staff.ParentCandidate.Identifier);
		var signal = GameSignals.SHOW_RELATIONSHIP_CHANGE_RESULT;
		signal.ClearParameters();
		Assertion.AssertNotNull(staffView);
		signal.AddParameter("StaffViewModel", staffView.Staff);
		signal.AddParameter("WorldPosition", staffView.transform.position);
		signal.AddParameter("Candidate2PreviousRelationship", relationship.PreviousValue);
		signal.AddParameter("Candidate2CurrentRelationship", relationship.Value);
		signal.AddParameter("CandidateViewModel", gift.Staff.ParentCandidate);
		signal.AddParameter("PatronViewModel", patron);
		// Unity's integer Random.Range excludes the upper bound, so with a count of 4 the key ends
		// in 0 to 3.
		var rand = UnityEngine.Random.Range(0, GIFT_TEXT_COUNT.Value);
		signal.AddParameter("Text", LocalizationCenter.GetTranslation("GiftText/GiftText" + rand));
		signal.Dispatch();

		var effectSignal = GameSignals.PLAY_ONE_SHOT_EFFECT;
		effectSignal.ClearParameters();
		effectSignal.AddParameter("Name", "GiftHearts");
		effectSignal.AddParameter("ParentTransform", staffView.WorldTransform);
		effectSignal.Dispatch();
	}

	PatronType ResolvePatronType() {
		if(patronTabIndex == 0) {
			return PatronType.Funds;
		}
		if(patronTabIndex == 1) {
			return PatronType.Influence;
		}
		return PatronType.Popularity;
	}

	public void TogglePatronAt(int index) {
		if(patronTabs[index].IsOn) {
			patronTabIndex = index;
			PatronType patronType = Gift.District.Patrons[index].Type;
			ExecuteSetPatronType(patronType);
		}
	}

	string ResolveEffectText(PatronType type) {
		return PatronUtils.ResolveEffectText(Gift.District, type, Gift.Staff.ParentCandidate.Identifier);
	}
	#endregion
}
