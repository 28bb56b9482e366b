/*
 * Posts a report of the first candidate's campaign to a configured endpoint when the election
 * count finishes. FinalSetupExecuted stores a fresh campaign id in ModelCenter, and that id is
 * sent later, so the final setup has to run before the count. OnElectionCountDone turns the two
 * vote totals into Win, Lose or Tie and starts the Handle coroutine. Handle fills a form from
 * model data, the game tracker's action counts and the staff history, then sends it and waits for
 * the request to finish.
 */
using System.Collections;
using Common.Query;
using Common.Signal;
using Game;
using UnityEngine;

public class DataTrackerView : DataTrackerViewViewBase
{
  [SerializeField] GameTrackerViewBase gameTrackerView;
  private DifficultyData[] difficultyTypes;

  /// <summary>
  /// Serialized, so a value set in the inspector replaces this default.
  /// </summary>
  [SerializeField] string loginURL = "http://www.stats-server.example/server/collect.php";

  /// <summary>
  /// Static and shared by all instances; Collect is called again for every action lookup.
  /// </summary>
  private static TrackedActionsCollector collector = new TrackedActionsCollector();
  /// <summary>
  /// Supplies the build_number field and also decides the platform field.
  /// </summary>
  private StringGameVariable BUILD_NUMBER = new StringGameVariable("BuildNumber");

  public DataTrackerView() : base() {}

  public override void Start()
  {
    base.Start();
    GameSignals.ELECTION_COUNT_DONE.AddListener(OnElectionCountDone);
    GameSignals.EXECUTE_FINAL_SETUP.AddListener(FinalSetupExecuted);
  }

  public override void OnDestroy()
  {
    base.OnDestroy();
    GameSignals.ELECTION_COUNT_DONE.RemoveListener(OnElectionCountDone);
    GameSignals.EXECUTE_FINAL_SETUP.RemoveListener(FinalSetupExecuted);
  }

  private void OnElectionCountDone(ISignalParameters parameters)
  {
    // Candidate 1's votes also go out as the reputation field.
    var candidateOneScoreParam = (int) parameters.GetParameter("Candidate1Votes");
    var candidateTwoScoreParam = (int) parameters.GetParameter("Candidate2Votes");
    var winner = GetWinner(candidateOneScoreParam, candidateTwoScoreParam);
    StartCoroutine(Handle(candidateOneScoreParam, winner));
  }

  /// <summary>
  /// For example, 120 against 80 returns "Win" and 80 against 80 returns "Tie".
  /// </summary>
  private string GetWinner(int candidate, int opponent)
  {
    if (candidate > opponent)
    {
      return "Win";
    }
    else if (candidate < opponent)
    {
      return "Lose";
    }
    else
    {
      return "Tie";
    }
  }

  private void FinalSetupExecuted(ISignalParameters parameters)
  {
    // A new GUID string is made on each final setup and is sent as the id field.
    ModelCenter.CampaignId = System.Guid.NewGuid().ToString();
  }

  private void HandleAttribute(WWWForm form, string key, string value)
  {
    // A null value is logged with its key and sent as an empty field, so the form still contains
    // every key.
    if (value == null)
    {
      Debug.Log("Cannot find value in key: " + key);
      value = string.Empty;
    }

    form.AddField(key, value);
  }

  private void HandleAttribute(WWWForm form, string key, int value)
  {
    form.AddField(key, value);
  }

  private int GetActionCount(string action, string candidateId)
  {
    // The first entry whose Action matches supplies the count; if no entry matches, the count is
    // 0.
    var entries = collector.Collect(gameTrackerView.GameTracker, candidateId);
    for (int i = 0; i < entries.Length; i++)
    {
      if (action.Equals(entries[i].Action))
      {
        return entries[i].Count;
      }
    }

    return 0;
  }

  private int GetStaffCount(CandidateViewModel candidate, StaffType type)
  {
    // The result is 0 or 1: whether any staff-history entry has this type, not how many entries
    // do.
    int count = 0;
    for (int i = 0; i < candidate.StaffHistory.Count; i++)
    {
      if (candidate.StaffHistory[i].Type == type)
      {
        count = 1;
      }
    }

    return count;
  }

  IEnumerator Handle(int totalReputation, string winner)
  {
    // Only Candidate1 is reported. Bonuses and Issues are read at indices 0 and 1, so each needs
    // at least two entries.
    ModelCenterViewModel modelCenter = ModelCenter;

    var candidate = modelCenter.CandidatesManager.Candidate1;
    WWWForm form = new WWWForm();

    HandleAttribute(form, "id", modelCenter.CampaignId);
    HandleAttribute(form, "country", "Pilipinas");
    HandleAttribute(form, "name", candidate.Name);
    HandleAttribute(form, "difficulty", modelCenter.Difficulty);
    HandleAttribute(form, "candidate_type", candidate.CharacterAvatar);
    HandleAttribute(form, "trait", candidate.Bonuses[0].DisplayTextId);
    HandleAttribute(form, "flaw", candidate.Bonuses[1].DisplayTextId);
    HandleAttribute(form, "island", modelCenter.DistrictsManager.SelectedDistrictSet);
    HandleAttribute(form, "hq", candidate.StartingDistrict);
    HandleAttribute(form, "platform1", candidate.Issues[0].Name);
    HandleAttribute(form, "platform2", candidate.Issues[1].Name);
    HandleAttribute(form, "reputation", totalReputation);
    HandleAttribute(form, "funds_raised", candidate.RaiseFundsAmount);
    HandleAttribute(form, "expenditure", candidate.Expenditures);
    HandleAttribute(form, "win", winner);
    HandleAttribute(form, "corruption_points", candidate.CorruptionPoints);

    HandleAttribute(form, "staff_agent", GetStaffCount(candidate, StaffType.Agent));
    HandleAttribute(form, "staff_courier", GetStaffCount(candidate, StaffType.Courier));
    HandleAttribute(form, "staff_security", GetStaffCount(candidate, StaffType.Security));
    HandleAttribute(form, "staff_thug", GetStaffCount(candidate, StaffType.Thug));
    HandleAttribute(form, "staff_lawyer", GetStaffCount(candidate, StaffType.Lawyer));
    HandleAttribute(form, "staff_reporter", GetStaffCount(candidate, StaffType.Reporter));
    HandleAttribute(form, "staff_activist", GetStaffCount(candidate, StaffType.Activist));
    HandleAttribute(form, "staff_preacher", GetStaffCount(candidate, StaffType.Preacher));

    HandleAttribute(form, "action_rally", GetActionCount("Rally", candidate.Identifier));
    HandleAttribute(form, "action_campaign", GetActionCount("Campaign", candidate.Identifier));
		HandleAttribute(form, "action_gift", GetActionCount("Gift", candidate.Identifier));
    HandleAttribute(form, "action_raise_funds", GetActionCount("RaiseFunds", candidate.Identifier));
    HandleAttribute(form, "action_bribe", GetActionCount("Bribe", candidate.Identifier));
    HandleAttribute(form, "action_blockade", GetActionCount("Blockade", candidate.Identifier));
    HandleAttribute(form, "action_report", GetActionCount("Report", candidate.Identifier));
    HandleAttribute(form, "action_fabricate", GetActionCount("Fabricate", candidate.Identifier));
    HandleAttribute(form, "action_threaten", GetActionCount("Threaten", candidate.Identifier));
    HandleAttribute(form, "action_settle", GetActionCount("Settle", candidate.Identifier));
    HandleAttribute(form, "action_expel", GetActionCount("Expel", candidate.Identifier));
    HandleAttribute(form, "action_investigate", GetActionCount("Investigate", candidate.Identifier));
    HandleAttribute(form, "action_hop", GetActionCount("Hop", candidate.Identifier));
    HandleAttribute(form, "action_people_power", GetActionCount("PeoplePower", candidate.Identifier));
    HandleAttribute(form, "action_inspire", GetActionCount("Inspire", candidate.Identifier));
    
    HandleAttribute(form, "build_number", BUILD_NUMBER.Value);

    // If the query returns null, HandleAttribute sends an empty user_id.
    string userId = QuerySystem.Query<string>("GetSteamUserName");
    HandleAttribute(form, "user_id", userId);
    
    // A build number containing "NS" selects the first platform label; any other build number
    // selects the second.
    var platform = BUILD_NUMBER.Value.Contains("NS") ? "NonSteam" : "Steam";
    HandleAttribute(form, "platform", platform);

    // A WWW built with a form sends a POST. The coroutine yields until it completes, and the
    // response is not read.
    WWW www = new WWW(loginURL, form);

    yield return www;
  }
}
