// The staff's jobs in the human's turn (B2-B6, B8, B10-B13), through the whole game: a staff picked on the HUD, the
// action's toggle, the panel's buttons or the map's districts clicked, and the job's result.
using System.Linq;
using Game;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Each test opens the human's turn with one staff picked through the `Picked` helper, drives the
/// game with `Send` messages and `Dispatch` signals, and then checks the candidate, staff, district
/// and panel view models, along with the signals the job raised.
/// </summary>
public class StaffActionJobs {
	// The human's turn with their staff of that type (a staff member given the type if none has it) picked on the HUD.
	static Play Picked(StaffType type, out StaffViewModel staff) {
		Play play = Play.HumanTurn();
		staff = World.Staff(play.Human, type);
		// The pick goes through the same `SelectStaff` message the HUD sends, keyed by the staff's
		// `Identifier`, so the panels that follow act on this staff.
		play.Send("SelectStaff StaffViewModel=" + staff.Identifier);
		return play;
	}

	/// <summary>
	/// Lists the current map's districts, other than the staff's own, that its district reports as
	/// neighbours, in the map's order. Callers index `[0]` and `[1]`, so they need that many
	/// neighbours, or the indexing throws.
	/// </summary>
	static DistrictViewModel[] Neighbours(Play play, StaffViewModel staff) {
		DistrictViewModel here = play.District(staff.CurrentDistrict);
		return play.ModelCenter.DistrictsManager.CurrentMapDistricts.Where(d => d != here && here.IsNeighbor(d.Identifier)).ToArray();
	}

	// A district of the map right-clicked (its right button's touch released inside).
	static void RightClick(string districtId) {
		// `First` throws if no district view on the scene carries this `DistrictId`.
		DistrictVisualElements district = Object.FindObjectsOfType<DistrictVisualElements>().First(d => d.DistrictId == districtId);
		// `GetComponentsInChildren` also returns the district object's own touch routines, so the
		// filter skips those and releases the first one found on a child object.
		district.GetComponentsInChildren<BoundedTouchRoutines>().First(r => r.gameObject != district.gameObject).NotifyTouchReleasedInside();
	}

	static StaffTokenView Token(StaffViewModel staff) {
		// Matches the token whose `Staff` is this view model; `First` throws if no token shows it.
		return Object.FindObjectsOfType<StaffTokenView>().First(t => t.Staff == staff);
	}

	[Fact]
	public void B2_CommandPointsReorderAnExhaustedStaff() {
		StaffViewModel staff;
		Play play = Picked(StaffType.Security, out staff);
		// Raising funds is used only to spend the staff's action before command points are tried.
		play.Send("RequestRaiseFunds");
		play.Send("RaiseFundsView.ExecuteDoRaiseFunds"); // the staff's action used
		int points = play.Human.CommandPoints;
		// A price one point above what the human holds makes the first confirm fail.
		staff.CommandPrice = points + 1;
		play.Dispatch(GameSignals.REQUEST_USE_COMMAND_POINTS, "StaffTokenViewRequester", Token(staff)); // as ActionsPanelHandler.OpenUseCommandPoints
		Assert.True(play.Dispatched("OpenUseCommandPointsPanel"));
		play.Send("ConfirmUseCommandPoints"); // too few points
		Assert.True(play.Dispatched("ShowModalMessage"));
		play.Send("ModalMessagePanelHandler.SelectChoice1"); // the message's button closes it
		// The refused confirm leaves the points unchanged.
		Assert.Equal(points, play.Human.CommandPoints);
		staff.CommandPrice = 4;
		play.Dispatch(GameSignals.REQUEST_USE_COMMAND_POINTS, "StaffTokenViewRequester", Token(staff));
		play.Send("ConfirmUseCommandPoints");
		// The human pays exactly the price of 4, so the test needs at least 4 points at this
		// moment.
		Assert.Equal(points - 4, play.Human.CommandPoints);
		// Once paid, the staff's command price is reset to 0.
		Assert.Equal(0, staff.CommandPrice);
		Assert.True(play.Dispatched("CommandPointsChanged"));
		play.Seconds(0.1f);
		// The actions panel must reopen among the signals recorded from the last confirm onward,
		// after a tenth of a second of play.
		Assert.Contains("OpenActionsPanel", play.Signals.Skip(play.Signals.LastIndexOf("ConfirmUseCommandPoints")));
	}

	[Fact]
	public void B3_MoveTakesTheStaffToAnOpenNeighbouringDistrict() {
		StaffViewModel staff;
		Play play = Picked(StaffType.Security, out staff);
		DistrictViewModel[] next = Neighbours(play, staff);
		// `to` is the first neighbour and `closed` the second; the AI's blockade below is what
		// closes the second one.
		DistrictViewModel to = next[0], closed = next[1];
		closed.MarkAsBlocked(play.Ai.Identifier);
		// The visit count is read before the move, so the move's effect shows as a change of
		// exactly one.
		int visits = to.FindVisit(play.Human.Identifier).Count;
		play.Send("RequestMoveToken");
		Assert.False(Host.Program.Type(play.Scene, "DistrictSelected DistrictId=" + closed.Identifier)); // greyed on the map
		// Sending the blocked district is refused, and the staff stays where it was.
		Assert.NotEqual(closed.Identifier, staff.CurrentDistrict);
		play.Send("DistrictSelected DistrictId=" + to.Identifier);
		Assert.Equal(to.Identifier, staff.CurrentDistrict);
		Assert.Equal(visits + 1, to.FindVisit(play.Human.Identifier).Count);
		Assert.True(play.Dispatched("MoveExecuted"));
		// The test waits for `MoveCompleted` with a bound of 20 before picking another staff.
		play.Until("MoveCompleted", 20); // the token walked there
		// another staff sent there by a right click on the district
		StaffViewModel other = play.Human.StaffList.First(s => s != staff);
		play.Send("SelectStaff StaffViewModel=" + other.Identifier);
		RightClick(closed.Identifier);
		Assert.NotEqual(closed.Identifier, other.CurrentDistrict);
		RightClick(to.Identifier);
		Assert.Equal(to.Identifier, other.CurrentDistrict);
		// Each of the two staff moved into `to` adds one visit.
		Assert.Equal(visits + 2, to.FindVisit(play.Human.Identifier).Count);
	}

	[Fact]
	public void B4_ExtraMoveHopsTheCourierUsingItsAction() {
		StaffViewModel staff;
		Play play = Picked(StaffType.Courier, out staff);
		DistrictViewModel to = Neighbours(play, staff)[0];
		int visits = to.FindVisit(play.Human.Identifier).Count, points = play.Human.CommandPoints;
		// The logistics cost is computed from the staff before the hop, and the human's command
		// points must drop by exactly this amount.
		int logistics = MoveController.ResolveExtraMoveLogistics(staff);
		play.Send("RequestExtraMove");
		play.Send("DistrictSelected DistrictId=" + to.Identifier);
		Assert.False(Host.Program.Type(play.Scene, "RequestExtraMove")); // greyed out: the hop used the action
		Assert.Equal(to.Identifier, staff.CurrentDistrict);
		Assert.Equal(visits + 1, to.FindVisit(play.Human.Identifier).Count);
		// The hop spends the courier's action as well as the points.
		Assert.False(staff.CanExecuteActions());
		Assert.Equal(points - logistics, play.Human.CommandPoints);
	}

	[Fact]
	public void B5_RallyRaisesTheDistrictsConcern() {
		StaffViewModel staff;
		Play play = Picked(StaffType.Security, out staff);
		DistrictViewModel d = play.District(staff.CurrentDistrict);
		int money = play.Human.Money;
		play.Send("RequestRally");
		CampaignView panel = play.Scene.Get<CampaignView>();
		// The budget is set before the concern is looked up, since the concern is taken from the
		// panel's campaign.
		play.Send("CampaignView.budgetHandler.budgetSlider=3000");
		ConcernViewModel concern = d.FindConcern(panel.Campaign.Concern);
		int value = concern.Value;
		play.Send("CampaignView.ExecuteDoCampaign");
		// The money drops by exactly the slider's 3000.
		Assert.Equal(money - 3000, play.Human.Money);
		Assert.True(panel.Campaign.ConcernChange > 0);
		// The concern rises by exactly the change the panel's campaign reports; the check above
		// requires that change to be positive.
		Assert.Equal(value + panel.Campaign.ConcernChange, concern.Value);
		Assert.Equal(concern.Identifier, d.LastUpdatedConcern);
		Assert.True(play.Dispatched("RallyExecuted"));
	}

	[Fact]
	public void B6_CampaignBuysReputationInTheDistrict() {
		StaffViewModel staff;
		Play play = Picked(StaffType.Security, out staff);
		DistrictViewModel d = Neighbours(play, staff)[0];
		// The staff is placed by assignment, not by a move, so its action is still unspent.
		staff.CurrentDistrict = d.Identifier; // a district the human doesn't hold yet
		int money = play.Human.Money, reputation = d.FindReputation(play.Human.Identifier).Value;
		play.Send("RequestCampaign");
		SortieView panel = play.Scene.Get<SortieView>();
		play.Send("SortieView.budgetHandler.budgetSlider=3000");
		play.Send("SortieView.ExecuteDoSortie");
		Assert.Equal(money - 3000, play.Human.Money);
		Assert.True(panel.Sortie.ReputationChange > 0);
		// The human's reputation there grows by exactly the sortie's reported change.
		Assert.Equal(reputation + panel.Sortie.ReputationChange, d.FindReputation(play.Human.Identifier).Value);
		Assert.True(play.Dispatched("CampaignExecuted"));
	}

	[Fact]
	public void B8_GiftRaisesThePatronsRelationship() {
		StaffViewModel staff;
		Play play = Picked(StaffType.Security, out staff);
		DistrictViewModel d = Neighbours(play, staff)[0];
		staff.CurrentDistrict = d.Identifier; // away from the HQ's won patrons
		int money = play.Human.Money;
		play.Send("RequestGift");
		GiftView panel = play.Scene.Get<GiftView>();
		// The tab index is zero-based, so the district needs at least two patrons.
		play.Send("GiftView.TogglePatronAt(1)"); // the second patron's tab
		Assert.Equal(d.Patrons[1].Type, panel.Gift.PatronType);
		play.Send("GiftView.budgetHandler.budgetSlider=2000");
		// The relationship is looked up only after the tab is toggled, through the patron type the
		// gift now holds.
		RelationshipViewModel relationship = d.FindPatronByType(panel.Gift.PatronType).FindRelationship(play.Human.Identifier);
		int value = relationship.Value;
		play.Send("GiftView.ExecuteDoGift");
		Assert.Equal(money - 2000, play.Human.Money);
		Assert.True(panel.Gift.RelationshipChange > 0);
		Assert.Equal(value + panel.Gift.RelationshipChange, relationship.Value);
		Assert.True(play.Dispatched("ShowRelationshipChangeResult"));
	}

	[Fact]
	public void B10_BlockadeClosesTheDistrictAndKeepsTheGuardBusy() {
		StaffViewModel staff;
		Play play = Picked(StaffType.Security, out staff);
		DistrictViewModel d = play.District(staff.CurrentDistrict);
		int money = play.Human.Money, corrupt = play.Human.ScandalousActionCount;
		play.Ai.StaffList[play.Ai.StaffList.Count - 1].CurrentDistrict = Neighbours(play, staff)[0].Identifier; // shown past the panel's first slot
		// One gold short of the one-day blockade price.
		play.Human.Money = BlockadeController.ResolveBudget(1) - 1;
		play.Send("RequestBlockade");
		Assert.False(Host.Program.Type(play.Scene, "BlockadeView.ExecuteDoBlockade")); // too few funds: GO greyed out
		// The funds are restored before the budget is raised, so the two-day price is affordable.
		play.Human.Money = money;
		play.Send("BlockadeView.IncreaseBudget"); // two days
		BlockadeView panel = play.Scene.Get<BlockadeView>();
		// The price is read after the increase, so it is the two-day budget.
		int price = panel.Blockade.Budget;
		play.Send("BlockadeView.ExecuteDoBlockade");
		Assert.Equal(money - price, play.Human.Money);
		Assert.True(d.IsBlockadedBy(play.Human.Identifier));
		// The guard stays busy for as many action turns as days were bought, here 2.
		Assert.Equal(2, staff.ActionTurnsCount);
		// The blockade counts as one scandalous action.
		Assert.Equal(corrupt + 1, play.Human.ScandalousActionCount);
		Assert.True(play.Dispatched("ShowDistrictStatus"));
	}

	[Fact]
	public void B11_FabricateCommitsAScandalAgainstTheOpponent() {
		StaffViewModel staff;
		Play play = Picked(StaffType.Agent, out staff);
		DistrictViewModel d = play.District(staff.CurrentDistrict);
		ScandalViewModel scandal = d.FindScandal(play.Ai.Identifier);
		int money = play.Human.Money, count = scandal.DisplayCount, corrupt = play.Human.ScandalousActionCount;
		play.Send("RequestFabricate");
		// The price is read from the panel as it opens, with no budget change.
		int price = play.Scene.Get<FabricateView>().Fabricate.Budget;
		play.Send("FabricateView.ExecuteDoFabricate");
		Assert.Equal(money - price, play.Human.Money);
		// The opponent's scandal count in the staff's own district goes up by one.
		Assert.Equal(count + 1, scandal.DisplayCount);
		Assert.Equal(corrupt + 1, play.Human.ScandalousActionCount);
		Assert.True(play.Dispatched("ShowCandidateScandalsStatus"));
	}

	[Fact]
	public void B12_ThreatenScaresAnOpponentStaffStiffWhenThePlayerCanPay() {
		StaffViewModel staff;
		Play play = Picked(StaffType.Thug, out staff);
		staff.CurrentDistrict = play.Ai.StartingDistrict; // where the opponent's staff stand
		// The staff is picked again after being moved, before the panel is opened.
		play.Send("SelectStaff StaffViewModel=" + staff.Identifier);
		TerrorizeView panel = play.Scene.Get<TerrorizeView>();
		play.Human.Money = 0;
		play.Send("RequestTerrorize");
		// `executeButton` is read from the panel's private field by name.
		Assert.False(Play.Field<Button>(panel, "executeButton").interactable); // GO off: too dear
		play.Human.Money = 50000;
		// The button is checked only after the panel is reopened with the new funds.
		play.Send("CloseTerrorizeActionPanel"); // its toggle off, and on again
		play.Send("RequestTerrorize");
		Assert.True(Play.Field<Button>(panel, "executeButton").interactable);
		// The price is read after reopening, with the funds at 50000.
		int money = play.Human.Money, corrupt = play.Human.ScandalousActionCount, price = panel.Terrorize.Budget;
		play.Send("OpponentStaffSelectionHandler.targetToggles[3]=true"); // the fourth of the opponent's candidate and staff here
		play.Send("TerrorizeView.ExecuteDoTerrorize");
		Assert.Equal(money - price, play.Human.Money);
		StaffViewModel target = panel.Terrorize.TargetStaff;
		// Target toggle 3 must resolve to the AI's `StaffList[3]`.
		Assert.Same(play.Ai.StaffList[3], target);
		Assert.Equal(1, target.TerrorCount);
		// Being threatened once leaves the target unable to act.
		Assert.False(target.CanExecuteActions());
		Assert.Equal(corrupt + 1, play.Human.ScandalousActionCount);
		Assert.True(play.Dispatched("ShowTargettedStaffStatus"));
	}

	[Fact]
	public void B12_ThreatenGreysOutGoOnceMoreDaysCostMoreThanTheFunds() {
		StaffViewModel staff;
		Play play = Picked(StaffType.Thug, out staff);
		staff.CurrentDistrict = play.Ai.StartingDistrict;
		play.Send("SelectStaff StaffViewModel=" + staff.Identifier);
		TerrorizeView panel = play.Scene.Get<TerrorizeView>();
		play.Send("RequestTerrorize");
		// The funds are set to the panel's opening budget, exactly one day's price.
		play.Human.Money = panel.Terrorize.Budget; // one day's price, no more
		play.Send("CloseTerrorizeActionPanel");
		play.Send("RequestTerrorize");
		Button go = Play.Field<Button>(panel, "executeButton");
		// Funds exactly equal to the price still leave GO active.
		Assert.True(go.interactable);
		play.Send("TerrorizeView.IncreaseBudget"); // two days: too dear
		Assert.False(go.interactable);
		// Dropping back to one day makes the budget affordable again.
		play.Send("TerrorizeView.DecreaseBudget");
		Assert.True(go.interactable);
	}

	[Fact]
	public void B13_TheSettlePanelPricesTheDistrictsScandalsAndGoSettlesThem() {
		StaffViewModel staff;
		Play play = Picked(StaffType.Lawyer, out staff);
		DistrictViewModel d = play.District(staff.CurrentDistrict);
		ScandalViewModel scandal = d.FindScandal(play.Human.Identifier);
		// Two scandal tokens are set on the human, so the expected price is computed for a count
		// of 2.
		scandal.TokenCount = 2;
		play.Send("RequestSettle");
		SettleView panel = play.Scene.Get<SettleView>();
		// The panel's budget must match the settle rule's price for that token count.
		Assert.Equal(SettleController.CalculateSettlePrice(2), panel.Settle.Budget);
		play.Send("SettleView.ExecuteDoSettle");
		Assert.True(play.Dispatched("ShowScandalStatus")); // GO settled them (what that pays and clears: the settling rule)
	}
}
