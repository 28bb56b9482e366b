/*
 * Builds and shows the post-election newspaper panel once the vote count finishes. When an
 * election-count signal arrives, it reads both candidates' vote totals and fills the panel: the
 * headline, the reputation bar, won-district icons, an article, the most-used actions, spending
 * bars, scandal totals and battleground districts. It then slides the panel on screen and, when
 * the slide ends, dispatches a won or lost signal for candidate 1. The panel is parked off screen
 * after game setup. Leaving for the next screen goes through a scene-transition signal that
 * carries a callback.
 */
using UnityEngine;

using System;
using Common.Signal;
using Common.Query;
using Game;
using System.Collections.Generic;
using UnityEngine.UI;

public class ElectionNewsView : ElectionNewsViewViewBase
{
  [SerializeField]
  GameTrackerViewBase gameTrackerView;
  [SerializeField]
  RectTransform displayRoot;
  [SerializeField]
  CandidateAvatarDisplay winnerAvatar;
  [SerializeField]
  CandidateAvatarDisplay loserAvatar;
  [SerializeField]
  Text verbLabel;
  [SerializeField]
  Text candidateNameLabel;
  [SerializeField]
  Text opponentNameLabel;
  [SerializeField]
  Text hotseatHeadlineLabel;
  [SerializeField]
  int preferredScreenWidth = 1366;

  [SerializeField]
  PercentageBarReputationDisplay barReputationDisplay;

  [SerializeField]
  Image articleImage;
  [SerializeField]
  Text articleTitle;
  [SerializeField]
  Text articleText;
  Sprite articleSprite;

  [SerializeField]
  DistrictSmallIconDisplay[] districtIcons;

  [SerializeField]
  IconDisplay[] mostUsedActions;
  /// <summary>
  /// Static, so one collector is shared by every instance of this view.
  /// </summary>
  static TrackedActionsCollector collector = new TrackedActionsCollector();
  [SerializeField]
  ExpenditureDisplay[] expenditureDisplays;
  /// <summary>
  /// Upper bound, in UI units, passed to both expenditure bars.
  /// </summary>
  const float MAX_EXPENDITURE_WIDTH = 130;

  [SerializeField]
  Text[] moseUsedActionsCountDisplays;

  [SerializeField]
  ScandalTokenDisplay[] scandalDisplays;

  [SerializeField]
  DistrictSmallIconDisplay[] battleGroundDisplays;
  /// <summary>
  /// Tunable fraction of the population, read by name from the game variables. Vote margins at or
  /// below it count as close results in the article title.
  /// </summary>
  FloatGameVariable REPUTATION_REQUIREMENT_PADDING = new FloatGameVariable("ElectionReputationRequirementPadding");

  public override void Awake()
  {
    base.Awake();
    Assertion.AssertNotNull(this.gameTrackerView);

    Assertion.AssertNotNull(this.displayRoot);
    Assertion.AssertNotNull(this.winnerAvatar);
    Assertion.AssertNotNull(this.loserAvatar);
    Assertion.AssertNotNull(this.verbLabel);
    Assertion.AssertNotNull(this.candidateNameLabel);
    Assertion.AssertNotNull(this.opponentNameLabel);
    Assertion.AssertNotNull(this.hotseatHeadlineLabel);
    Assertion.AssertNotNull(this.barReputationDisplay);
    Assertion.AssertNotNull(this.articleImage);
    Assertion.AssertNotNull(this.articleTitle);
    Assertion.AssertNotNull(this.articleText);

    Assertion.Assert(districtIcons.Length > 0);
    Assertion.Assert(mostUsedActions.Length > 0);
    Assertion.Assert(expenditureDisplays.Length > 0);
    Assertion.Assert(moseUsedActionsCountDisplays.Length > 0);
    Assertion.Assert(scandalDisplays.Length > 0);
    Assertion.Assert(battleGroundDisplays.Length > 0);

    // Each listener added here is removed in OnDestroy, so the global signals never call back into
    // a destroyed view.
    GameSignals.ELECTION_COUNT_DONE.AddListener(OnElectionCountDone);
    GameSignals.GAME_SETUP_FINISHED.AddListener(MovetToHiddenPosition);
  }

  public override void OnDestroy()
  {
    base.OnDestroy();

    GameSignals.ELECTION_COUNT_DONE.RemoveListener(OnElectionCountDone);
    GameSignals.GAME_SETUP_FINISHED.RemoveListener(MovetToHiddenPosition);
  }

  /// <summary>
  /// Moves the panel off screen horizontally and keeps its y and z. It runs after game setup so the
  /// panel starts hidden before the first tween brings it in.
  /// </summary>
  void MovetToHiddenPosition(ISignalParameters parameters)
  {
    Vector3 pos = displayRoot.anchoredPosition3D;
    displayRoot.anchoredPosition3D = new Vector3(HiddenXPosition, pos.y, pos.z);
  }

  void OnElectionCountDone(ISignalParameters parameters)
  {
    if (AiOptimization.IsAiOptimizationMode())
    {
      return;
    }

    int candidate1Votes = (int)parameters.GetParameter("Candidate1Votes");
    int candidate2Votes = (int)parameters.GetParameter("Candidate2Votes");
    int population = (int)parameters.GetParameter("TotalVoters");

    // Candidate 1 is always held as "winner", so the left avatar and the first expenditure and
    // scandal slots always show candidate 1. The real result is passed separately as an
    // identifier, or an empty string on a tie.
    CandidateViewModel winner = ModelCenter.CandidatesManager.Candidate1;
    CandidateViewModel loser = winner.Opponent;
    // Holds whoever got more votes. It stays candidate 1 on a tie, and the article is written from
    // this candidate's side.
    CandidateViewModel winnerOrLoser = winner;

    if (candidate1Votes > candidate2Votes)
    {
      UpdateHeadline(winner, loser, winner.Identifier);
    }
    else if (candidate2Votes > candidate1Votes)
    {
      UpdateHeadline(winner, loser, loser.Identifier);
      winnerOrLoser = loser;
    }
    else
    {
      UpdateHeadline(winner, loser, string.Empty);
    }

    UpdateNewspaperName();

    barReputationDisplay.UpdateDisplay(candidate1Votes, candidate2Votes, population);

    bool tied = candidate1Votes == candidate2Votes;
    UpdateDistrictIcons(ModelCenter.DistrictsManager, ModelCenter.CandidatesManager.Candidate1.Identifier, ModelCenter.CandidatesManager.Candidate2.Identifier);
    UpdateArticle(winnerOrLoser, winnerOrLoser.Opponent, tied, Mathf.Abs(candidate1Votes - candidate2Votes), population);

    UpdateMostUsedActions(winner);
    UpdateCampaignExpenditure(winner);
    UpdateScandalDisplays(winner, ModelCenter.DistrictsManager);
    UpdateBattleGrounds(ModelCenter.DistrictsManager);
    // Slides the panel from its hidden x to 0 over half a second. The result signal fires only
    // after the slide completes. A tie counts as a loss here because only a strict majority for
    // candidate 1 dispatches ELECTION_WON.
    LeanTween.moveX(displayRoot, 0, 0.5f).setEase(LeanTweenType.easeOutQuad).setOnComplete(() =>
    {
      if (candidate1Votes > candidate2Votes)
      {
        GameSignals.ELECTION_WON.Dispatch();
      }
      else
      {
        GameSignals.ELECTION_LOSE.Dispatch();
      }
    });
  }

  void UpdateNewspaperName()
  {
    IQueryRequest districtSetRequest = QuerySystem.Start("GetDistrictSetDataById");
    districtSetRequest.AddParameter("Id", ModelCenter.DistrictsManager.SelectedDistrictSet);
    DistrictSetData districtSetData = QuerySystem.Complete<DistrictSetData>(districtSetRequest);
  }

  /// <summary>
  /// Lays out won districts from both ends of one icon row: candidate 1 from the left, candidate 2
  /// from the right.
  /// </summary>
  void UpdateDistrictIcons(DistrictsManagerViewModel districtsManager, string candidate1, string candidate2)
  {
    List<DistrictViewModel> candidate1Districts = new List<DistrictViewModel>();
    List<DistrictViewModel> candidate2Districts = new List<DistrictViewModel>();
    
    ElectionCountManager electionCountManager = QuerySystem.Query<ElectionCountManager>("GetElectionCountManager");
    candidate1Districts = electionCountManager.GetCandidateDistricts();
    candidate2Districts = electionCountManager.GetOpponentDistricts();
    
    // Every icon is hidden first, so slots that neither candidate fills stay hidden.
    for (int i = 0; i < districtIcons.Length; i++)
    {
      districtIcons[i].HideDisplay(true);
    }
    
    for (int c1 = 0; c1 < candidate1Districts.Count; ++c1)
    {
      districtIcons[c1].UpdateDisplay(candidate1Districts[c1], GameTheme.GetThemeColor("Candidate1Color"));
    }
    
    // Candidate 2's districts fill from the last icon backwards. For example, with 10 icons and 3
    // districts, indices 9, 8 and 7 get entries 0, 1 and 2.
    int c2 = 0;
    for (int i = districtIcons.Length - 1; i >= districtIcons.Length - candidate2Districts.Count; --i)
    {
      districtIcons[i].UpdateDisplay(candidate2Districts[c2], GameTheme.GetThemeColor("Candidate2Color"));
      c2++;
    }
  }

  /// <summary>
  /// Both avatars are set before branching. Single player shows two name labels with a verb, and
  /// hotseat shows a single "wins" line.
  /// </summary>
  void UpdateHeadline(CandidateViewModel candidate1, CandidateViewModel candidate2, string winner)
  {
    winnerAvatar.UpdateDisplay(candidate1);
    loserAvatar.UpdateDisplay(candidate2);

    if (ModelCenter.SetupMode == GameSetupMode.SinglePlayer)
    {
      UpdateSinglePlayerHeadline(candidate1, candidate2, winner);
    }
    else
    {
      UpdateHotseatHeadline(candidate1, candidate2, winner);
    }
  }

  void UpdateSinglePlayerHeadline(CandidateViewModel candidate1, CandidateViewModel candidate2, string winner)
  {
    hotseatHeadlineLabel.gameObject.SetActive(false);

    Transform candidateNameLabelParent = candidateNameLabel.transform.parent;
    candidateNameLabelParent.gameObject.SetActive(true);

    Transform opponentNameParent = opponentNameLabel.transform.parent;
    opponentNameParent.gameObject.SetActive(true);

    candidateNameLabel.text = candidate1.Name;
    opponentNameLabel.text = candidate2.Name;

    verbLabel.gameObject.SetActive(true);
    // An empty winner identifier marks a tie. Otherwise the verb is worded from candidate 1's
    // point of view: "Defeats" if candidate 1 won, "LosesTo" if not.
    if (winner.Equals(string.Empty))
    {
      verbLabel.text = LocalizationCenter.GetTranslation("ElectionStalemate");
    }
    else
    {
      verbLabel.text = winner.Equals(candidate1.Identifier) ? LocalizationCenter.GetTranslation("Defeats") : LocalizationCenter.GetTranslation("LosesTo");
    }
  }

  void UpdateHotseatHeadline(CandidateViewModel candidate1, CandidateViewModel candidate2, string winner)
  {
    Transform candidateNameLabelParent = candidateNameLabel.transform.parent;
    candidateNameLabelParent.gameObject.SetActive(false);

    Transform opponentNameParent = opponentNameLabel.transform.parent;
    opponentNameParent.gameObject.SetActive(false);

    verbLabel.gameObject.SetActive(false);
    hotseatHeadlineLabel.gameObject.SetActive(true);

    // Picks the name for the "WinsElection" format string by matching the winner identifier
    // against candidate 1 and falling back to candidate 2.
    string winnerName = candidate1.Identifier.Equals(winner) ? candidate1.Name : candidate2.Name;
    hotseatHeadlineLabel.text = string.Format(LocalizationCenter.GetTranslation("WinsElection"), winnerName);
  }

  void UpdateArticle(CandidateViewModel winner, CandidateViewModel loser, bool isTie, int voteDifference, int population)
  {
    // If the vote winner is AI controlled, the picture uses the opponent instead. isWinner then
    // tells the image resolver whether to pick the win or the lose version.
    CandidateViewModel c = winner;
    if (winner.IsAiControlled())
    {
      c = loser;
    }

    // The sprite loaded for the previous election is unloaded before it is replaced, so repeated
    // elections do not keep old images loaded.
    if (articleSprite != null)
    {
      Resources.UnloadAsset(articleSprite);
    }

    bool isWinner = c == winner;

    articleSprite = ResourcesUtils.ResolveWinLoseImage(c.CharacterAvatar, isWinner);
    articleImage.sprite = articleSprite;

    // Title rules applied in order, each able to override the last. A positive margin within the
    // padding gives "CloseShave". A losing portrait candidate gives "NarrowDefeat" or
    // "CrushingDefeat". A tie overrides everything. For example, a margin of 30 out of 1000 voters
    // gives 0.03; with a padding of 0.05 a human winner gets "CloseShave" and a human loser gets
    // "NarrowDefeat".
    string title = "LandslideVictory";

    float difference = (float)voteDifference / (float)population;

    if (voteDifference > 0 && difference <= REPUTATION_REQUIREMENT_PADDING.Value)
    {
      title = "CloseShave";
    }

    if (!isWinner)
    {
      if (difference <= REPUTATION_REQUIREMENT_PADDING.Value)
      {
        title = "NarrowDefeat";
      }
      else
      {
        title = "CrushingDefeat";
      }
    }

    if (isTie)
    {
      title = "ImpossibleTie";
    }

    articleTitle.text = LocalizationCenter.GetTranslation(title);

    string body = LocalizationCenter.GetTranslation("ElectionArticleText");
    // The article cites the district where the vote winner did worst, filling the localized format
    // with both names, the margin, that district's name, the winner's reputation there and the
    // district population.
    DistrictViewModel district = GetDistrictWithLowestVoteRatio(winner.Identifier);
    ReputationViewModel reputation = district.FindReputation(winner.Identifier);
    articleText.text = string.Format(body, new object[] { winner.Name, winner.Opponent.Name, TextUtils.AsCommaSeparated(voteDifference), district.LocalizedName, TextUtils.AsCommaSeparated(reputation.Value), TextUtils.AsCommaSeparated(district.Population) } );
  }

  /// <summary>
  /// Returns the district with the smallest reputation-to-population ratio for the candidate. Only
  /// a strictly lower ratio replaces the current pick, so the earliest district wins ties. It
  /// returns null when the map has no districts.
  /// </summary>
  DistrictViewModel GetDistrictWithLowestVoteRatio(string candidateId)
  {
    DistrictsManagerViewModel districtManager = ModelCenter.DistrictsManager;
    float lowestRatio = float.MaxValue;
    DistrictViewModel lowestRatioDistrict = null;

    for (int i = 0; i < districtManager.CurrentMapDistricts.Count; i++)
    {
      DistrictViewModel d = districtManager.CurrentMapDistricts[i];

      ReputationViewModel r = d.FindReputation(candidateId);
      float ratio = (float)r.Value / (float)d.Population;
      if (ratio < lowestRatio)
      {
        lowestRatio = ratio;
        lowestRatioDistrict = d;
      }
    }

    return lowestRatioDistrict;
  }

  float HiddenXPosition
  {
    get
    {
      // Half the preferred screen width (1366 >> 1 = 683) plus half the panel width. For an
      // 800-wide panel this gives 1083, putting the panel just past the right edge of a centred
      // screen of the preferred width.
      float rootWidth = preferredScreenWidth >> 1;
      float displayWidth = displayRoot.rect.width * 0.5f;
      return rootWidth + displayWidth;
    }
  }

  void UpdateMostUsedActions(CandidateViewModel candidate)
  {
    ActionCountEntry[] actionsList = collector.Collect(gameTrackerView.GameTracker, candidate.Identifier);

    // Fills at most three slots with the collector's entries, in the order it returns them.
    int length = Mathf.Min(3, actionsList.Length);
    for (int i = 0; i < length; ++i)
    {
      ActionCountEntry entry = actionsList[i];
      mostUsedActions[i].UpdateDisplay(entry.Action);
      moseUsedActionsCountDisplays[i].text = entry.Count.ToString();
    }
  }

  void UpdateCampaignExpenditure(CandidateViewModel candidate)
  {
    // The larger of the two spend totals becomes the shared scale, so both bars are drawn against
    // the bigger spender.
    int max = candidate.Expenditures;

    if (candidate.Opponent.Expenditures > candidate.Expenditures)
    {
      max = candidate.Opponent.Expenditures;
    }

    expenditureDisplays[0].UpdateDisplay(candidate.Expenditures, max, MAX_EXPENDITURE_WIDTH);
    expenditureDisplays[1].UpdateDisplay(candidate.Opponent.Expenditures, max, MAX_EXPENDITURE_WIDTH);
  }

  void UpdateScandalDisplays(CandidateViewModel candidate, DistrictsManagerViewModel districtsManager)
  {
    int candidateTokens = 0;
    int opponentTokens = 0;
    
    // Adds up each candidate's displayed scandal count across every district on the current map.
    for (int i = 0; i < districtsManager.CurrentMapDistricts.Count; i++)
    {
      ScandalViewModel candidateScandal = districtsManager.CurrentMapDistricts[i].FindScandal(candidate.Identifier);
      candidateTokens += candidateScandal.DisplayCount;
      
      ScandalViewModel opponentScandal = districtsManager.CurrentMapDistricts[i].FindScandal(candidate.Opponent.Identifier);
      opponentTokens += opponentScandal.DisplayCount;
    }
    
    scandalDisplays[0].UpdateDisplay(candidate.Name, GameTheme.GetThemeColor("Candidate1Color"), candidateTokens, false);
    scandalDisplays[1].UpdateDisplay(candidate.Opponent.Name, GameTheme.GetThemeColor("Candidate2Color"), opponentTokens, false);
  }

  void UpdateBattleGrounds(DistrictsManagerViewModel districtsManager)
  {
    // Sorting works on a copy, so the order of the manager's district list is left unchanged.
    List<DistrictViewModel> districtsCopy = new List<DistrictViewModel>();
    for(int i = 0; i < districtsManager.CurrentMapDistricts.Count; i++)
    {
      districtsCopy.Add(districtsManager.CurrentMapDistricts[i]);
    }

    districtsCopy.Sort(
      delegate (DistrictViewModel x, DistrictViewModel y)
      {
        return (x.ActionCount[0].Value + x.ActionCount[1].Value).CompareTo(y.ActionCount[0].Value + y.ActionCount[1].Value);
      }
    );

    // The final order is descending by candidate 1's action count minus candidate 2's. The first
    // three districts after this sort fill the three battleground slots.
    districtsCopy.Sort(
      delegate (DistrictViewModel x, DistrictViewModel y)
      {
        return (y.ActionCount[0].Value - y.ActionCount[1].Value).CompareTo(x.ActionCount[0].Value - x.ActionCount[1].Value);
      }
    );

    for (int i = 0; i < 3; ++i)
    {
      battleGroundDisplays[i].UpdateDisplay(districtsCopy[i]);
    }
  }

  public void OpenMainMenu()
  {
    Signal transitionSignal = GameSignals.REQUEST_SCENE_TRANSITION;
    // The transition signal is shared, so old parameters are cleared before the callback is
    // attached and dispatched.
    transitionSignal.ClearParameters();
    transitionSignal.AddParameter("TransitionAction", new System.Action(TransitionAction)); 
    transitionSignal.Dispatch();
  }

  /// <summary>
  /// Run by the scene transition. It closes the election panel, then opens the moral compass in
  /// single player or the title screen in hotseat.
  /// </summary>
  void TransitionAction()
  {
    GameSignals.CLOSE_ELECTION_PANEL.Dispatch();
    
    if (ModelCenter.SetupMode == GameSetupMode.SinglePlayer)
    {
      GameSignals.OPEN_MORAL_COMPASS.Dispatch();
    }
    else
    {
      GameSignals.OPEN_TITLE_SCREEN.Dispatch();
    }
  }
}
