/*
 * Keeps the last-day settings screen in step with its district list: each added district gets a
 * child panel built from that district's first last-day action. Each district add or remove
 * refreshes the player's and the AI's total reputation labels. The player and AI view models are
 * cached from their change callbacks, so a label is only written once its candidate has been set.
 * The Go button starts the election, and when that command has run, open dialogs are cleared and
 * the election panel is opened.
 */
using Common.Signal;
using Game;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class LastDaySettingsView : LastDaySettingsViewViewBase
{
	//---------PRIVATE STUFF

	[SerializeField]
	private Text playerReputationLabel;
	[SerializeField]
	private Text aiReputationLabel;
	[SerializeField]
	private Transform lastDayDistrictContainer;

	private CandidateViewModel player;
	private CandidateViewModel ai;
	private DistrictViewModel[] districts;

	private const string LAST_DAY_DISTRICT_VIEW = "LastDayAction";
	private const string LAST_DAY_DISTRICT_PREFAB_NAME = "LastDayActionPanel";

	/// <summary>
	/// ElementAt(0) throws if the district has no last-day actions, so every added district needs
	/// at least one.
	/// </summary>
	public override void DistrictsAdded(DistrictViewModel district)
	{
		base.DistrictsAdded(district);

		//Update total reputation label.
		UpdateReputationLabel();

		//Update individual district 'last day' reputation.
		var lastDayView = InstantiateView(LAST_DAY_DISTRICT_VIEW, district.LastDayActions.ElementAt(0), null) as LastDayDistrictView;
		// The cast uses as, so if the spawned view is not a LastDayDistrictView, lastDayView is
		// null and this line throws.
		var rect = lastDayView.GetComponent<RectTransform>();
		rect.localScale = new Vector3(1, 1, 1);
		lastDayView.transform.SetParent(lastDayDistrictContainer);

		lastDayView.ExecuteReady();
	}

	public override void DistrictsRemoved(DistrictViewModel district)
	{
		base.DistrictsRemoved(district);

		UpdateReputationLabel();
	}

	public override void PlayerChanged(CandidateViewModel value)
	{
		base.PlayerChanged(value);
		player = value;
	}

	public override void AIChanged(CandidateViewModel value)
	{
		base.AIChanged(value);
		ai = value;
	}

	public void OnClickGo()
	{
		ExecuteStartElection();
	}

	public override void StartElectionExecuted()
	{
		GameSignals.CLEAR_ALL_DIALOG.Dispatch();
		GameSignals.OPEN_ELECTION_PANEL.Dispatch();
	}

	/// <summary>
	/// A candidate that is still null is skipped and its label keeps its old text until the next
	/// district add or remove. A tally value of 42 is shown as "42%".
	/// </summary>
	private void UpdateReputationLabel()
	{
		if (player != null)
		{
			var tally = LastDaySettings.TallyTotalReputation(player.Identifier);
			playerReputationLabel.text = tally.Value.ToString() + "%";
		}

		if (ai != null)
		{
			var tally = LastDaySettings.TallyTotalReputation(ai.Identifier);
			aiReputationLabel.text = tally.Value.ToString() + "%";
		}
	}
}
