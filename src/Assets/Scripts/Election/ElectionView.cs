/*
 * Runs the election count as a state machine that waits, plays an intermission, precomputes
 * district tallies, and then loops over the districts one at a time. Each pass selects a district,
 * animates its undecided voters, adds its votes to the overall totals and pauses, until the count
 * manager has no more districts. It then waits for the overall bars to settle, shows a continue
 * button, and on the election-news signal requests a scene transition whose action reports the
 * winner and the vote totals. The open-panel signal resets the totals and starts the machine, and
 * Update ticks it. In AI optimization mode, Precompute sums every district at once and jumps
 * straight to OpenNews.
 */
using Common;
using Common.Fsm;
using Common.Fsm.Action;
using Common.Query;
using Common.Signal;
using Game;
using UnityEngine;
using UnityEngine.UI;
using Action = System.Action;

public class ElectionView : ElectionViewViewBase
{

    /// <summary>
    /// Name of the first state; ResetElection also passes it to fsm.Start.
    /// </summary>
    private const string INITIAL_WAIT = "InitialWait";
    /// <summary>
    /// YES and NO are sent by HasMore to choose between another district and the final total.
    /// </summary>
    private const string YES = "Yes";
    private const string NO = "No";
    /// <summary>
    /// Sent by Precompute in AI optimization mode so the machine skips straight to OpenNews.
    /// </summary>
    private const string FORCE_END = "ForceEnd";
    
    /// <summary>
    /// Shared completion event; each state maps it to its own successor in the transition table at
    /// the end of PrepareFsm.
    /// </summary>
    private const string FINISHED = "Finished";

    /// <summary>
    /// Only ShowContinue declares a transition for this event.
    /// </summary>
    private const string OPEN_ELECTION_NEWS = "OpenElectionNews";
    
    /// <summary>
    /// INITIAL_WAIT_DURATION is doubled for WaitBeforeNews, and WAIT_DURATION is also the length of
    /// the district color tween.
    /// </summary>
    private const float INITIAL_WAIT_DURATION = 0.5f;
    private const float WAIT_DURATION = 2f;
    
    /// <summary>
    /// Grey fill for the district being counted, also returned as the color of a tied district.
    /// </summary>
    private static readonly Color SELECTED_COLOR =  ColorUtils.NewColor(129, 129, 129);

    /// <summary>
    /// Exactly two entries: index 0 is candidate 1 and index 1 is candidate 2, matching
    /// totalCandidateVotes.
    /// </summary>
    [SerializeField] private ElectionCandidateVotesDisplay[] overallVotesDisplays;
    [SerializeField] private Text statusLabel;
    [SerializeField] private Button continueButton;
    [SerializeField] private GraphicIntermission graphicIntermission;
    [SerializeField] private DistrictVoteCountingDisplay countingDisplay;
    [SerializeField] private Toggle fastForwardToggle;

    /// <summary>
    /// Mirrors the FSM's current state name so it can be seen in the inspector.
    /// </summary>
    [Tooltip("For debugging purposes only")]
    [SerializeField] private string currentState;

    /// <summary>
    /// Index 0 cheers when candidate 1 wins a district and index 1 otherwise; the open-panel
    /// handler activates one entry per candidate, so it indexes by candidate position.
    /// </summary>
    [SerializeField] private ElectionStaffAnimations[] staffAnimations;

    /// <summary>
    /// Sum of the current map's district populations, recomputed in ResetElection and used as the
    /// denominator for the overall bars.
    /// </summary>
    private int totalVoters;
    private ElectionCountManager electionCountManager = new ElectionCountManager();
    /// <summary>
    /// Running vote totals per candidate, filled either district by district or all at once in AI
    /// optimization mode.
    /// </summary>
    private int[] totalCandidateVotes = new int[2];

    private Fsm fsm;
    /// <summary>
    /// Set by SelectDistrict and read by the later states of the same loop pass.
    /// </summary>
    private DistrictVotingHandler currentDistrictHandler;
    private DistrictVisualElements currentDistrictVisualElements;

    public override void Awake()
    {
        base.Awake();

        Assertion.Assert(overallVotesDisplays.Length == 2);
        Assertion.AssertNotNull(statusLabel);
        Assertion.AssertNotNull(continueButton);
        Assertion.AssertNotNull(graphicIntermission);
        Assertion.AssertNotNull(countingDisplay);
        Assertion.AssertNotNull(fastForwardToggle);
        Assertion.Assert(staffAnimations.Length > 0);

        // The counting display and the staff stay hidden until an election panel opens.
        countingDisplay.Hide();

        for (int i = 0; i < staffAnimations.Length; i++)
        {
            staffAnimations[i].gameObject.Deactivate();
        }

        // Each listener added here is removed in OnDestroy.
        GameSignals.OPEN_ELECTION_PANEL.AddListener(ResetElection);
        GameSignals.CLOSE_ELECTION_PANEL.AddListener(OnClose);
        GameSignals.OPEN_ELECTION_NEWS.AddListener(OpenElectionNews);
        
        PrepareFsm();
        
        // Lets other code fetch the count manager by query name; OnDestroy removes this resolver.
        QuerySystem.RegisterResolver("GetElectionCountManager", (request, result) =>
        {
            result.Set(electionCountManager);
        });
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        GameSignals.OPEN_ELECTION_PANEL.RemoveListener(ResetElection);
        GameSignals.CLOSE_ELECTION_PANEL.RemoveListener(OnClose);
        GameSignals.OPEN_ELECTION_NEWS.RemoveListener(OpenElectionNews);
        
        QuerySystem.RemoveResolver("GetElectionCountManager");
    }

    private void PrepareFsm()
    {
        // All states are created first, and their order of execution comes only from the
        // AddTransition calls at the end.
        fsm = new Fsm(name: "ElectionSequence");

        FsmState initialWaitState = fsm.AddState(INITIAL_WAIT);

        TimedWaitAction initialWaitAction = new TimedWaitAction(initialWaitState, "WorldTime", FINISHED);
        // In AI optimization mode the opening wait is cut to 0.1.
        float waitDuration = AiOptimization.IsAiOptimizationMode() ? 0.1f : INITIAL_WAIT_DURATION;
        initialWaitAction.Init(waitDuration);
        initialWaitState.AddAction(initialWaitAction);

        FsmState intermissionState = fsm.AddState("Intermission");
        // FINISHED is sent from the intermission's completion callback, so this state holds until
        // the animation ends.
        intermissionState.AddAction(new FsmDelegateAction(intermissionState, owner =>
        {
            graphicIntermission.Play(() =>
            {
                owner.SendEvent(FINISHED);
            });
        }));

        FsmState precomputeState = fsm.AddState("Precompute");
        precomputeState.AddAction(new FsmDelegateAction(precomputeState, owner =>
        {
            // Voter counts must be processed before HasMore or GetNextVotingHandler are read.
            electionCountManager.ProcessVoterCount(ModelCenter);

            if (AiOptimization.IsAiOptimizationMode())
            {
                // Drains every handler so the totals are complete before OpenNews; for example,
                // handlers of 300/200 and 100/250 give totals of 400 and 450.
                while (electionCountManager.HasMore)
                {
                    DistrictVotingHandler handler = electionCountManager.GetNextVotingHandler();
                    totalCandidateVotes[0] += handler.Candidate1Votes;
                    totalCandidateVotes[1] += handler.Candidate2Votes;
                }
                owner.SendEvent(FORCE_END);
            }
            else
            {
                owner.SendEvent(FINISHED);
            }
        }));
        
        FsmState hasMoreState = fsm.AddState("HasMore");
        // Head of the district loop; WaitBeforeNext returns here after each district.
        hasMoreState.AddAction(new FsmDelegateAction(hasMoreState, owner =>
        {
            if (electionCountManager.HasMore)
            {
                owner.SendEvent(YES);
            }
            else
            {
                owner.SendEvent(NO);
            }
        }));

        FsmState selectDistrictState = fsm.AddState("SelectDistrict");
        selectDistrictState.AddAction(new FsmDelegateAction(selectDistrictState, owner =>
        {
            DoSelectDistrictRoutines();
        }));
        
        // The second action on SelectDistrict: the delegate selects the district, then this timed
        // wait sends FINISHED after WAIT_DURATION.
        TimedWaitAction selectNewDistrictTimeWaitAction = new TimedWaitAction(selectDistrictState, "WorldTime", FINISHED);
        selectNewDistrictTimeWaitAction.Init(WAIT_DURATION);
        selectDistrictState.AddAction(selectNewDistrictTimeWaitAction);

        FsmState processUndecidedState = fsm.AddState("ProcessUndecided");
        // The enter delegate starts the counting animation, and the second delegate sends FINISHED
        // only once countingDisplay is no longer animating.
        processUndecidedState.AddAction(new FsmDelegateAction(processUndecidedState, owner =>
        {
            DoProcessUndecidedOnEnter(owner);
        }, owner =>
        {
            if (!countingDisplay.IsAnimating)
            {
                owner.SendEvent(FINISHED);
            }
        }));

        FsmState processUndecidedWaitState = fsm.AddState("ProcessUndecidedWait");
        TimedWaitAction processUndecidedWaitAction = new TimedWaitAction(processUndecidedWaitState, "WorldTime", FINISHED);
        processUndecidedWaitAction.Init(WAIT_DURATION);
        processUndecidedWaitState.AddAction(processUndecidedWaitAction);

        FsmState transferToOverallState = fsm.AddState("TransferToOverall");
        
        // On enter, the district's votes are added to the totals; once the counting animation
        // stops, the display is hidden and all three hover-text kinds are closed before advancing.
        transferToOverallState.AddAction(new FsmDelegateAction(transferToOverallState, owner =>
        {
            DoTransferToOverallOnEnter();
        }, owner =>
        {
            if (!countingDisplay.IsAnimating)
            {
                countingDisplay.Hide();
                GameSignals.CLOSE_HOVER_TEXT.Dispatch();
                GameSignals.CLOSE_LONG_HOVER_TEXT.Dispatch();
                GameSignals.CLOSE_OVERLAPPING_HOVER_TEXT.Dispatch();

                owner.SendEvent(FINISHED);
            }
        }));

        FsmState waitBeforeNextState = fsm.AddState("WaitBeforeNext");
        float waitBeforeNextDuration = AiOptimization.IsAiOptimizationMode() ? 0.01f : WAIT_DURATION;
        TimedWaitAction waitBeforeNextAction = new TimedWaitAction(waitBeforeNextState, "WorldTime", FINISHED);
        waitBeforeNextAction.Init(waitBeforeNextDuration);
        waitBeforeNextState.AddAction(waitBeforeNextAction);
        
        FsmState waitForTotalState = fsm.AddState("WaitForTotal");
        // DoWaitForTotal is given as both delegates, so the check runs on enter and again
        // afterwards until both overall bars stop updating.
        waitForTotalState.AddAction(new FsmDelegateAction(waitForTotalState, DoWaitForTotal, DoWaitForTotal));

        FsmState waitBeforeNewsState = fsm.AddState("WaitBeforeNews");
        float waitBeforeNewsDuration = AiOptimization.IsAiOptimizationMode() ? 0.01f : INITIAL_WAIT_DURATION * 2;
        // Uses the "SystemTime" timer, unlike the other waits, which use "WorldTime"; outside AI
        // mode it lasts 0.5 × 2 = 1.
        TimedWaitAction waitBeforeNewsAction = new TimedWaitAction(waitBeforeNewsState, "SystemTime", FINISHED);
        waitBeforeNewsAction.Init(waitBeforeNewsDuration);
        waitBeforeNewsState.AddAction(waitBeforeNewsAction);
        
        FsmState showContinueState = fsm.AddState("ShowContinue");
        // Swaps the status label for the continue button and idles the staff; the state then holds
        // until OPEN_ELECTION_NEWS arrives.
        showContinueState.AddAction(new FsmDelegateAction(showContinueState, owner =>
        {
            statusLabel.gameObject.Deactivate();
            continueButton.gameObject.Activate();
            
            for (int i = 0; i < staffAnimations.Length; i++)
            {
                staffAnimations[i].PlayIdle();
            }
        }));

        FsmState openNewsState = fsm.AddState("OpenNews");
        openNewsState.AddAction(new FsmDelegateAction(openNewsState, owner =>
        {
            continueButton.gameObject.Deactivate();
            // Normalizes election time and disables the fast-forward toggle before the transition
            // is requested.
            GameSignals.NORMALIZE_ELECTION_TIME.Dispatch();
            
            fastForwardToggle.isOn = false;
            fastForwardToggle.enabled = false;
            fastForwardToggle.interactable = false;

            Signal signal = GameSignals.REQUEST_SCENE_TRANSITION;
            // The signal object is shared, so earlier parameters are cleared before this
            // transition's action is added.
            signal.ClearParameters();

            // AI mode passes a finish action that only reports the totals; otherwise a transition
            // action also writes the winner text and hides the staff.
            if (AiOptimization.IsAiOptimizationMode())
            {
                signal.AddParameter("FinishAction", new Action(NotifyElectionCountDownForAiOptimization));
            }
            else
            {
                signal.AddParameter("TransitionAction", new Action(OpenNewsTransitionAction));
            }
            
            signal.Dispatch();
        }));

        // Flow: InitialWait → Intermission → Precompute → HasMore. YES runs SelectDistrict →
        // ProcessUndecided → ProcessUndecidedWait → TransferToOverall → WaitBeforeNext and returns
        // to HasMore. NO runs WaitForTotal → WaitBeforeNews → ShowContinue → OpenNews.
        initialWaitState.AddTransition(FINISHED, intermissionState);
        intermissionState.AddTransition(FINISHED, precomputeState);
        precomputeState.AddTransition(FINISHED, hasMoreState);
        precomputeState.AddTransition(FORCE_END, openNewsState);
        hasMoreState.AddTransition(YES, selectDistrictState);
        hasMoreState.AddTransition(NO, waitForTotalState);
        selectDistrictState.AddTransition(FINISHED, processUndecidedState);
        processUndecidedState.AddTransition(FINISHED, processUndecidedWaitState);
        processUndecidedWaitState.AddTransition(FINISHED, transferToOverallState);
        transferToOverallState.AddTransition(FINISHED, waitBeforeNextState);
        waitBeforeNextState.AddTransition(FINISHED, hasMoreState);
        waitForTotalState.AddTransition(FINISHED, waitBeforeNewsState);
        waitBeforeNewsState.AddTransition(FINISHED, showContinueState);
        showContinueState.AddTransition(OPEN_ELECTION_NEWS, openNewsState);
    }

    /// <summary>
    /// Chooses the winner text by comparing the totals; for example, 400 against 450 formats
    /// CandidateWins with candidate 2's name, and equal totals show ElectionTie. It then dispatches
    /// ELECTION_COUNT_DONE with both totals and totalVoters, and hides the staff.
    /// </summary>
    private void OpenNewsTransitionAction()
    {
        string winText = LocalizationCenter.GetTranslation("CandidateWins");
        
        if (totalCandidateVotes[0] > totalCandidateVotes[1])
        {
            statusLabel.text = string.Format(winText, ModelCenter.CandidatesManager.Candidate1.Name);
        }
        else if (totalCandidateVotes[1] > totalCandidateVotes[0])
        {
            statusLabel.text = string.Format(winText, ModelCenter.CandidatesManager.Candidate2.Name);
        }
        else
        {
            statusLabel.text = LocalizationCenter.GetTranslation("ElectionTie");
        }
        
        Signal signal = GameSignals.ELECTION_COUNT_DONE;
        signal.ClearParameters();
        signal.AddParameter("Candidate1Votes", totalCandidateVotes[0]);
        signal.AddParameter("Candidate2Votes", totalCandidateVotes[1]);
        signal.AddParameter("TotalVoters", totalVoters);
        signal.Dispatch();

        for (int i = 0; i < staffAnimations.Length; i++)
        {
            staffAnimations[i].gameObject.Deactivate();
        }
    }

    /// <summary>
    /// Sends the same three parameters as the normal path on a separate signal, without touching
    /// the UI.
    /// </summary>
    private void NotifyElectionCountDownForAiOptimization()
    {
        Signal signal = GameSignals.AI_OPTIMIZATION_ELECTION_COUNT_DONE;
        signal.ClearParameters();
        signal.AddParameter("Candidate1Votes", totalCandidateVotes[0]);
        signal.AddParameter("Candidate2Votes", totalCandidateVotes[1]);
        signal.AddParameter("TotalVoters", totalVoters);
        signal.Dispatch();
    }

    /// <summary>
    /// Stops the district's structure animation, shows the counting display at the district, and
    /// tweens its color from grey to the district winner's color over WAIT_DURATION. It then
    /// reports the undecided voters and animates the candidate votes against the district
    /// population.
    /// </summary>
    private void DoProcessUndecidedOnEnter(FsmState owner)
    {
        if (AiOptimization.IsAiOptimizationMode())
        {
            owner.SendEvent(FINISHED);
            return;
        }
        currentDistrictVisualElements.StopStructureAnimation();
            
        countingDisplay.UpdateDisplay(currentDistrictHandler.District);
        countingDisplay.Show(currentDistrictVisualElements.WorldPosition);

        LeanTween.value(gameObject, color =>
        {
            currentDistrictVisualElements.Color = color;
            currentDistrictVisualElements.ApplyColor();
        }, SELECTED_COLOR, ResolveDistrictWinnerColor(), WAIT_DURATION).setEase(LeanTweenType.easeInQuad);

        statusLabel.text = currentDistrictHandler.UndecidedReport;
        countingDisplay.AnimateVotes(currentDistrictHandler.Candidate1Votes, currentDistrictHandler.Candidate2Votes, currentDistrictHandler.District.Population);
    }

    /// <summary>
    /// Adds the current district to the running totals, then animates each overall bar to its new
    /// total out of totalVoters.
    /// </summary>
    private void DoTransferToOverallOnEnter()
    {
        totalCandidateVotes[0] += currentDistrictHandler.Candidate1Votes;
        totalCandidateVotes[1] += currentDistrictHandler.Candidate2Votes;
        
        for (int i = 0; i < overallVotesDisplays.Length; i++)
        {
            overallVotesDisplays[i].AnimateVoterCountDisplay(totalCandidateVotes[i], totalVoters);
        }
        
        // The counting display is animated with zero for both candidates, the district's undecided
        // voters and its population.
        countingDisplay.AnimateVotes(0, 0, currentDistrictHandler.UndecidedVoters, currentDistrictHandler.District.Population);
        
        // A tie falls to the else branch, so it dispatches NEGATIVE_EVENT and staff index 1
        // cheers.
        if (currentDistrictHandler.Candidate1Votes > currentDistrictHandler.Candidate2Votes)
        {
            GameSignals.POSITIVE_EVENT.Dispatch();
            staffAnimations[0].PlayCheer();
        }
        else
        {
            GameSignals.NEGATIVE_EVENT.Dispatch();
            staffAnimations[1].PlayCheer();
        }
    }

    private void DoSelectDistrictRoutines()
    {
        // Taking the next handler advances the count manager, which is what lets HasMore
        // eventually send NO.
        currentDistrictHandler = electionCountManager.GetNextVotingHandler();
        currentDistrictVisualElements = ResolveVisualElements(currentDistrictHandler.District);

        Signal signal = GameSignals.DISTRICT_SELECTED_DURING_ELECTION;
        signal.ClearParameters();
        signal.AddParameter("DistrictId", currentDistrictHandler.District.Identifier);
        signal.Dispatch();

        currentDistrictVisualElements.PlayStructureAnimation();
        
        var districtDataSignalName = currentDistrictHandler.District.RawData.StaticData.SoundSignalOnSelect;
        // A sound signal is dispatched only when the district's static data names one.
        if (!string.IsNullOrEmpty(districtDataSignalName)) 
        {
            GameSignals.GetSignal(currentDistrictHandler.District.RawData.StaticData.SoundSignalOnSelect).Dispatch();
        }

        // A white border and grey fill mark the district as selected until ProcessUndecided tweens
        // its color.
        currentDistrictVisualElements.BorderRenderer.BorderColor = ColorUtils.WHITE;
        currentDistrictVisualElements.BorderRenderer.ShowClearBorder();
        currentDistrictVisualElements.Color = SELECTED_COLOR;
        currentDistrictVisualElements.ShowAsColorOnly();

        for (int i = 0; i < staffAnimations.Length; i++)
        {
            staffAnimations[i].PlayIdle();
        }
    }

    /// <summary>
    /// Returns the winning candidate's theme color, or SELECTED_COLOR on a tie so a tied district
    /// stays grey.
    /// </summary>
    private Color ResolveDistrictWinnerColor()
    {
        if (currentDistrictHandler.Candidate1Votes > currentDistrictHandler.Candidate2Votes)
        {
            return GameTheme.GetThemeColor("Candidate1Color");
        }
        if (currentDistrictHandler.Candidate2Votes > currentDistrictHandler.Candidate1Votes)
        {
            return GameTheme.GetThemeColor("Candidate2Color");
        }

        return SELECTED_COLOR;
    }

    private void DoWaitForTotal(FsmState owner)
    {
        if (AiOptimization.IsAiOptimizationMode())
        {
            owner.SendEvent(FINISHED);
            return;
        }
        // Returning without an event keeps WaitForTotal active while either overall bar is still
        // animating.
        if (overallVotesDisplays[0].IsUpdating() || overallVotesDisplays[1].IsUpdating())
        {
            return;
        }
        owner.SendEvent(FINISHED);
    }

    /// <summary>
    /// Handles the open-panel signal. ResetElection runs first so UpdateCandidatesDisplay shows
    /// zero totals against the fresh totalVoters. Then one staff animation per candidate is
    /// activated and prepared, and the machine restarts at INITIAL_WAIT.
    /// </summary>
    private void ResetElection(ISignalParameters parameters)
    {
        ResetElection();
        UpdateCandidatesDisplay();

        CandidatesManagerViewModel candidatesManager = ModelCenter.CandidatesManager;
        for (int i = 0; i < candidatesManager.Candidates.Count; i++)
        {
            staffAnimations[i].gameObject.Activate();
            staffAnimations[i].Prepare(candidatesManager.Candidates[i]);
        }
        
        statusLabel.gameObject.Activate();
        continueButton.gameObject.Deactivate();

        fsm.Start(INITIAL_WAIT);
    }

    /// <summary>
    /// Closing the panel deactivates every staff animation.
    /// </summary>
    private void OnClose(ISignalParameters parameters)
    {
        for (int i = 0; i < staffAnimations.Length; i++)
        {
            staffAnimations[i].gameObject.Deactivate();
        }
    }

    /// <summary>
    /// Writes each candidate's details to its bar and shows the current totals out of totalVoters,
    /// then clears the status text.
    /// </summary>
    private void UpdateCandidatesDisplay()
    {
        for (int i = 0; i < ModelCenter.CandidatesManager.Candidates.Count; i++)
        {
            overallVotesDisplays[i].UpdateCandidateDisplay(ModelCenter.CandidatesManager.Candidates[i]);
        }

        overallVotesDisplays[0].UpdateVoterCountDisplay(totalCandidateVotes[0], totalVoters);
        overallVotesDisplays[1].UpdateVoterCountDisplay(totalCandidateVotes[1], totalVoters);

        statusLabel.text = string.Empty;
    }

    /// <summary>
    /// Sets the name label and resolves the candidate's avatar sprite through the sprite pool.
    /// </summary>
    private void UpdateCandidateDisplay(CandidateViewModel candidate, Text nameLabel, Image image)
    {
        nameLabel.text = candidate.Name;
        image.sprite = SpritePool.ResolveSprite("GetWorldCharacterSprite", candidate.CharacterAvatar);
    }

    private void UpdateOverallVoterDisplay(SingleBarReputationDisplay reputationDisplay, int voterCount)
    {
        reputationDisplay.UpdateDisplay(voterCount, totalVoters);
    }

    /// <summary>
    /// Re-enables the fast-forward toggle in its off position and zeroes both totals. It sums the
    /// current map's populations into totalVoters; for example, districts of 1200 and 800 give
    /// 2000.
    /// </summary>
    private void ResetElection()
    {
        fastForwardToggle.isOn = false;
        fastForwardToggle.enabled = true;
        fastForwardToggle.interactable = true;

        totalVoters = 0;
        for (int i = 0; i < ModelCenter.DistrictsManager.CurrentMapDistricts.Count; i++)
        {
            totalVoters += ModelCenter.DistrictsManager.CurrentMapDistricts[i].Population;
        }

        for (int i = 0; i < totalCandidateVotes.Length; i++)
        {
            totalCandidateVotes[i] = 0;
        }
    }
    
    public override void Update()
    {
        base.Update();
        // Ticks the machine, then copies the state name only when GetCurrentState returns a state.
        fsm.Update();

        if (fsm.GetCurrentState() != null)
        {
            currentState = fsm.GetCurrentState().GetName();
        }
    }

    /// <summary>
    /// Looks up a district's visual elements through the query system by DistrictId, returning null
    /// when no resolver is registered.
    /// </summary>
    private static DistrictVisualElements ResolveVisualElements(DistrictViewModel district)
    {
        if (!QuerySystem.HasResolver("GetDistrictVisualElement"))
        {
            return null;
        }

        var request = QuerySystem.Start("GetDistrictVisualElement");
        request.AddParameter("DistrictId", district.Identifier);
        return QuerySystem.Complete<DistrictVisualElements>(request);
    }

    private void OpenElectionNews(ISignalParameters parameters)
    {
        Debug.Log("OpenElectionNews()");
        // Forwards the news signal to the machine, where only ShowContinue reacts to it.
        fsm.SendEvent(OPEN_ELECTION_NEWS);
    }
}
