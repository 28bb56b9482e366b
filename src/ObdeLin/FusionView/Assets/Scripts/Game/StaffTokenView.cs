/*
 * Drives the on-map token of one staff member through a finite state machine that plays avatar
 * animations, moves the token between district slots and dispatches game signals when moves and
 * actions finish. Awake builds every state and transition once; the first AvatarChanged starts the
 * machine in Setup, and NotifySetupFinished routes it through a check state into Idle or Disabled.
 * Public action methods and the base-class change callbacks only send events, and after every move
 * or action the check state decides again whether the staff can still act. The avatar is borrowed
 * from a pool through queries and signals, and the shared selection visual is reparented onto
 * whichever token is selected.
 */
using System;
using Common;
using Common.Fsm;
using Common.Fsm.Action;
using Common.Signal;
using UnityEngine;
using Common.Query;
using Game;

public class StaffTokenView : StaffTokenViewViewBase
{
    /// <summary>
    /// Movement speed in world units per second of the "WorldTime" timer; move duration is distance
    /// divided by this value.
    /// </summary>
    [SerializeField]
    private float moveVelocity = 1.0f;
    private Transform selfTransform;
    private FsmComponent fsm;
    /// <summary>
    /// Pooled avatar that is reparented under this token; null until RegisterAvatar runs or after
    /// ClearAvatar.
    /// </summary>
    private StaffTokenAvatar avatar;
    private WobbleScale wobble;

    [SerializeField]
    private HoverTextDispatcher hoverDispatcher;

    #region FSM Events
    /// <summary>
    /// Event names sent to the FSM; each one only has an effect from states that declare a
    /// transition for it in PrepareFsm.
    /// </summary>
    private const string SETUP = "Setup";
    private const string SETUP_FINISHED = "SetupFinished";
    private const string CAN_STILL_ACT = "CanStillAct";
    private const string MOVE_TO_DISTRICT = "MoveToDistrict";
    private const string FINISHED = "Finished";
    private const string ENABLE = "Enable";
    private const string DISABLE = "Disable";
    private const string TERRORIZE = "Terrorize";
    private const string TERROR_ENDED = "TerrorEnded";
    private const string RALLY_EXECUTED = "RallyExecuted";
    private const string BRIBE_EXECUTED = "BribeExecuted";
    private const string CAMPAIGN_EXECUTED = "CampaignExecuted";
    private const string GIFT_EXECUTED = "GiftExecuted";
    private const string BLOCKADE_EXECUTED = "BlockadeExecuted";
    private const string RAISE_FUNDS_EXECUTED = "RaiseFundsExecuted";
    private const string FABRICATE_EXECUTED = "FabricateExecuted";
    private const string THREATEN_EXECUTED = "ThreatenExecuted";
    private const string REPORT_EXECUTED = "ReportExecuted";
    private const string GENERIC_ACTION_EXECUTED = "ActionExecuted";
    #endregion

    /// <summary>
    /// Two move actions exist because Moving and MoveWhileDisabled each own one; MoveToDistrict
    /// initializes both so whichever state is entered has the same path.
    /// </summary>
    private MoveAction moveAction;
    private MoveAction disabledMoveAction;

    /// <summary>
    /// Kept as fields so the Is* queries and AvatarChanged can compare them against the current
    /// state.
    /// </summary>
    private FsmState idle;
    private FsmState disabled;
    private FsmState terrorized;

    /// <summary>
    /// Shared across avatar swaps; RegisterAvatar re-initializes it with each new avatar.
    /// </summary>
    private readonly StaffHighlightBehaviour selectionBehaviour = new StaffHighlightBehaviour();

    [SerializeField]
    private Transform staffSelectionVisualPosition;

    [SerializeField]
    private ParticleSystem moveEffect;

    /// <summary>
    /// Seconds of "WorldTime" each action animation state waits before sending FINISHED.
    /// </summary>
    private const float ACTION_DURATION = 3f;

    /// <summary>
    /// All serialized references and sibling components are asserted before the FSM is built,
    /// because PrepareFsm's delegates capture them.
    /// </summary>
    public override void Awake()
    {
        Assertion.AssertNotNull(hoverDispatcher);
        Assertion.AssertNotNull(staffSelectionVisualPosition);
        Assertion.AssertNotNull(moveEffect);

        selfTransform = transform;

        fsm = GetComponent<FsmComponent>();
        Assertion.AssertNotNull(fsm);

        wobble = GetComponent<WobbleScale>();
        Assertion.AssertNotNull(wobble);

        PrepareFsm();
    }

    private void PrepareFsm()
    {
        // The FSM is named from the GameObject name at Awake time; later renames by
        // UpdateObjectName do not change it.
        fsm.Init(name + ".StaffTokenView");
        var setupState = fsm.AddState(SETUP);

        idle = fsm.AddState("Idle");
        var executionSuccessfulState = fsm.AddState("ExecutionSuccess");
        var actionExecutedState = fsm.AddState("ExecutionCompleted");
        var moveExecutedState = fsm.AddState("MoveCompleted");
        var checkBeforeAwaration = fsm.AddState("CheckAfterExecution");

        var movingState = fsm.AddState("Moving");

        disabled = fsm.AddState("Disabled");
        var disabledMoving = fsm.AddState("MoveWhileDisabled");

        terrorized = fsm.AddState("Terrorized");

        var executingRally = fsm.AddState("Rally");
        var executingBribe = fsm.AddState("Bribe");
        var executingCampaign = fsm.AddState("Campaign");
        var executingGift = fsm.AddState("Gift");
        var executingBlockade = fsm.AddState("Blockade");
        var executingRaiseFunds = fsm.AddState("RaiseFunds");
        var executingFabricate = fsm.AddState("Fabricate");
        var executingDoThreaten = fsm.AddState("DoThreaten");
        var executingReport = fsm.AddState("Report");
        var executingGenericAction = fsm.AddState("GenericAction");

        // Entering Idle dereferences the avatar without a null check, so an avatar must be
        // registered before the machine reaches Idle or any moving state.
        idle.AddAction(new FsmDelegateAction(idle, delegate
        {
            avatar.ShowAsEnabled();
            avatar.Play(StaffAnimClip.IDLE);
        }));

        // The three completion states each dispatch their signal and then immediately send
        // FINISHED, passing straight on to the check state.
        executionSuccessfulState.AddAction(new FsmDelegateAction(executionSuccessfulState, delegate
        {
            GameSignals.ACTION_EXECUTION_COMPLETED_SUCCESS.Dispatch();
            executionSuccessfulState.SendEvent(FINISHED);
        }));

        actionExecutedState.AddAction(new FsmDelegateAction(actionExecutedState, delegate
        {
            GameSignals.ACTION_EXECUTION_COMPLETED.Dispatch();
            actionExecutedState.SendEvent(FINISHED);
        }));

        moveExecutedState.AddAction(new FsmDelegateAction(moveExecutedState, delegate
        {
            GameSignals.MOVE_COMPLETED.Dispatch();
            moveExecutedState.SendEvent(FINISHED);
        }));

        // Returns to Idle if the staff can either move or execute actions, otherwise parks the
        // token in Disabled.
        checkBeforeAwaration.AddAction(new FsmDelegateAction(checkBeforeAwaration, delegate
        {
            if (Staff.CanMove() || Staff.CanExecuteActions())
            {
                checkBeforeAwaration.SendEvent(CAN_STILL_ACT);
            }
            else
            {
                checkBeforeAwaration.SendEvent(DISABLE);
            }
        }));

        disabled.AddAction(new FsmDelegateAction(disabled, delegate
        {
            ShowAsDisabled();
        }));

        terrorized.AddAction(new FsmDelegateAction(terrorized, delegate
        {
            ShowAsTerrorized();
        }));

        // The move effect plays on entering Moving and stops on exit; MoveWhileDisabled plays the
        // move clip but has neither the effect nor the end-turn lock.
        movingState.AddAction(new FsmDelegateAction(movingState, delegate
        {
            avatar.Play(StaffAnimClip.MOVE);
            moveEffect.Play();
        }, null, delegate
        {
            moveEffect.Stop();
        }));

        // End turn is disabled while an enabled token is moving and re-enabled when it leaves the
        // state.
        movingState.AddAction(new DispatchSignalOnEnterAndExit(movingState, GameSignals.DISABLE_END_TURN,
            GameSignals.ENABLE_END_TURN));

        moveAction = new MoveAction(movingState, "WorldTime");
        movingState.AddAction(moveAction);

        disabledMoving.AddAction(new FsmDelegateAction(disabledMoving, delegate
        {
            avatar.Play(StaffAnimClip.MOVE);
            avatar.ShowAsNormal();
        }));

        disabledMoveAction = new MoveAction(disabledMoving, "WorldTime");
        disabledMoving.AddAction(disabledMoveAction);

        // Gift, RaiseFunds and Fabricate reuse the BRIBE clip; each action state gets its own
        // animation, signals and timer from this helper.
        SetupAnimationStateActions(executingRally, StaffAnimClip.RALLY);
        SetupAnimationStateActions(executingBribe, StaffAnimClip.BRIBE);
        SetupAnimationStateActions(executingCampaign, StaffAnimClip.CAMPAIGN);
        SetupAnimationStateActions(executingGift, StaffAnimClip.BRIBE);
        SetupAnimationStateActions(executingBlockade, StaffAnimClip.BLOCKADE);
        SetupAnimationStateActions(executingRaiseFunds, StaffAnimClip.BRIBE);
        SetupAnimationStateActions(executingFabricate, StaffAnimClip.BRIBE);
        SetupAnimationStateActions(executingDoThreaten, StaffAnimClip.THREATEN);
        SetupAnimationStateActions(executingReport, StaffAnimClip.REPORT);
        SetupAnimationStateActions(executingGenericAction, StaffAnimClip.ACTION);

        // Setup does not go to Idle directly; it passes through the check so a staff with nothing
        // left to do starts in Disabled.
        setupState.AddTransition(SETUP_FINISHED, checkBeforeAwaration);

        // Only Idle accepts action events, so action calls made while Disabled, Terrorized or
        // mid-animation have no transition to follow.
        idle.AddTransition(DISABLE, disabled);
        idle.AddTransition(MOVE_TO_DISTRICT, movingState);
        idle.AddTransition(RALLY_EXECUTED, executingRally);
        idle.AddTransition(BRIBE_EXECUTED, executingBribe);
        idle.AddTransition(CAMPAIGN_EXECUTED, executingCampaign);
        idle.AddTransition(GIFT_EXECUTED, executingGift);
        idle.AddTransition(BLOCKADE_EXECUTED, executingBlockade);
        idle.AddTransition(RAISE_FUNDS_EXECUTED, executingRaiseFunds);
        idle.AddTransition(FABRICATE_EXECUTED, executingFabricate);
        idle.AddTransition(THREATEN_EXECUTED, executingDoThreaten);
        idle.AddTransition(REPORT_EXECUTED, executingReport);
        idle.AddTransition(GENERIC_ACTION_EXECUTED, executingGenericAction);

        // Every completion state feeds back into the check, so the token re-evaluates its
        // usability after each move and action.
        executionSuccessfulState.AddTransition(FINISHED, checkBeforeAwaration);
        actionExecutedState.AddTransition(FINISHED, checkBeforeAwaration);
        moveExecutedState.AddTransition(FINISHED, checkBeforeAwaration);

        checkBeforeAwaration.AddTransition(CAN_STILL_ACT, idle);
        checkBeforeAwaration.AddTransition(DISABLE, disabled);

        // TERRORIZE is only wired from Disabled, and TERROR_ENDED leads back to Disabled rather
        // than Idle; re-enabling needs a separate ENABLE.
        disabled.AddTransition(ENABLE, idle);
        disabled.AddTransition(TERRORIZE, terrorized);
        disabled.AddTransition(MOVE_TO_DISTRICT, disabledMoving);
        disabledMoving.AddTransition(FINISHED, disabled);

        terrorized.AddTransition(TERROR_ENDED, disabled);

        // Rally, Bribe, Campaign, Gift, RaiseFunds and GenericAction report through
        // ExecutionSuccess and its success signal.
        executingRally.AddTransition(FINISHED, executionSuccessfulState);
        executingBribe.AddTransition(FINISHED, executionSuccessfulState);
        executingCampaign.AddTransition(FINISHED, executionSuccessfulState);
        executingGift.AddTransition(FINISHED, executionSuccessfulState);
        executingRaiseFunds.AddTransition(FINISHED, executionSuccessfulState);
        executingGenericAction.AddTransition(FINISHED, executionSuccessfulState);

        // Blockade, Fabricate, DoThreaten and Report report through ExecutionCompleted instead of
        // the success signal.
        movingState.AddTransition(FINISHED, moveExecutedState);
        executingBlockade.AddTransition(FINISHED, actionExecutedState);
        executingFabricate.AddTransition(FINISHED, actionExecutedState);
        executingDoThreaten.AddTransition(FINISHED, actionExecutedState);
        executingReport.AddTransition(FINISHED, actionExecutedState);
    }

    /// <summary>
    /// Adds the entry behaviour for one action state; the AI optimization mode is read once here
    /// during Awake, so later changes to that mode do not affect states already built.
    /// </summary>
    private void SetupAnimationStateActions(FsmState state, StaffAnimClip animClip)
    {
        // In AI optimization mode the state ends as soon as it is entered, skipping animation,
        // signals and the wait.
        if (AiOptimization.IsAiOptimizationMode())
        {
            state.AddAction(new FsmDelegateAction(state, delegate
                {
                    state.SendEvent(FINISHED);
                }
            ));
        }
        else
        {
            state.AddAction(new FsmDelegateAction(state, delegate
                {
                    avatar.Play(animClip);
                }
            ));

            // While the animation plays, end turn is locked and animation start/end signals
            // bracket the state.
            state.AddAction(new DispatchSignalOnEnterAndExit(state, GameSignals.DISABLE_END_TURN,
                GameSignals.ENABLE_END_TURN));

            state.AddAction(new DispatchSignalOnEnterAndExit(state, GameSignals.STAFF_ANIMATION_STARTED,
                GameSignals.STAFF_ANIMATION_ENDED));

            // After ACTION_DURATION seconds the timer sends FINISHED, which moves the state on to
            // its completion state.
            var waitAction = new TimedWaitAction(state, "WorldTime",
                FINISHED);
            waitAction.Init(ACTION_DURATION);
            state.AddAction(waitAction);
        }
    }

    /// <summary>
    /// Puts the machine into Setup; AvatarChanged calls this when no state has been entered yet.
    /// </summary>
    public void StartBehaviour()
    {
        fsm.StartState(SETUP);
    }

    /// <summary>
    /// Leaves Setup for the usability check; it only has a transition while the machine is in
    /// Setup.
    /// </summary>
    public void NotifySetupFinished()
    {
        fsm.SendEvent(SETUP_FINISHED);
    }

    /// <summary>
    /// Prepares both move actions and sends MOVE_TO_DISTRICT, which only Idle and Disabled turn
    /// into a move; the target keeps this token's own z so depth is preserved.
    /// </summary>
    public void MoveToDistrict(Transform target)
    {
        var targetPosition = target.position;
        targetPosition.z = selfTransform.position.z;

        // Flip avatar depending on movement direction
        var direction = target.position - selfTransform.position;
        // Duration uses the full 3D distance to the target, including any z difference; for
        // example from (0,0,0) to (3,4,0) with moveVelocity 2 the move takes 5/2 = 2.5 seconds.
        var time = direction.magnitude/moveVelocity;

        moveAction.Init(
            selfTransform, 
            selfTransform.position, 
            targetPosition, 
            time, 
            FINISHED, 
            Space.World);

        disabledMoveAction.Init(
            selfTransform, 
            selfTransform.position, 
            targetPosition, 
            time, 
            FINISHED, 
            Space.World);
        
        // A target exactly level on x faces right.
        if (target.position.x < selfTransform.position.x)
        {
            avatar.FaceLeft();
        }
        else
        {
            avatar.FaceRight();
        }

        // Start moving
        fsm.SendEvent(MOVE_TO_DISTRICT);
        // In AI optimization mode the token snaps to the target and FINISHED ends the move at
        // once; otherwise the move sound plays only after game setup has finished.
        if (AiOptimization.IsAiOptimizationMode())
        {
            selfTransform.position = targetPosition;
            fsm.SendEvent(FINISHED);
        } else if (QuerySystem.Query<bool>("IsGameSetupFinished"))
        {
            GameSignals.GetSignal(Staff.MoveSoundSignal).Dispatch();
        }
    }

    /// <summary>
    /// Swaps in a pooled avatar; newAvatar must not be null because its GameObject is dereferenced.
    /// </summary>
    public void RegisterAvatar(StaffTokenAvatar newAvatar)
    {
        // A previous avatar is handed back to the pool through the return signal before being
        // replaced.
        if (avatar != null)
        {
            var signal = GameSignals.RETURN_STAFF_TOKEN_AVATAR;
            signal.ClearParameters();
            signal.AddParameter("StaffTokenAvatar", avatar);
            signal.Dispatch();
            avatar = null;
        }

        // The avatar takes this token's layer and sits at its local origin so it renders and moves
        // with the token.
        avatar = newAvatar;
        avatar.gameObject.layer = gameObject.layer;
        avatar.SelfTransform.parent = transform;
        avatar.SelfTransform.localPosition = VectorUtils.ZERO;
        selectionBehaviour.Init(avatar);

        // Terrorized has no entry action that re-runs, so a new avatar must be given the
        // terrorized look here.
        if(fsm.GetCurrentState() == terrorized)
        {
            avatar.ShowAsTerrorized();
        }
    }

    /// <summary>
    /// Drops the reference without returning the avatar to the pool, unlike RegisterAvatar.
    /// </summary>
    public void ClearAvatar()
    {
        avatar = null;
    }

    public StaffTokenAvatar Avatar
    {
        get { return avatar; }
    }

    /// <summary>
    /// Snaps the token onto a slot of its current district without animation, keeping an already
    /// occupied slot or claiming an empty one; the island view query is expected to return a view.
    /// </summary>
    public override void MoveInstantlyExecuted()
    {
        // Try to look up current district slot
        DistrictIslandView islandView = null;
        var request = QuerySystem.Start("GetDistrictIslandView");
        request.AddParameter("DistrictId", Staff.CurrentDistrict);
        islandView = QuerySystem.Complete<DistrictIslandView>(request);

        // Try to look up currently existing slot
        var slot = islandView.FindSlotOccupiedBy(this);
        if (slot != null)
        {
            MoveToSlot(slot);
        }
        else
        {
            // Look up new slot assignment
            var newSlot = islandView.GetEmptyTokenSlot(this);
            newSlot.Occupy(this);
            MoveToSlot(newSlot);
        }
    }

    /// <summary>
    /// Teleports to the slot position while keeping this token's z.
    /// </summary>
    private void MoveToSlot(TokenSlot slot)
    {
        var newLocation = slot.Transform.position;
        newLocation.z = selfTransform.position.z;
        selfTransform.position = newLocation;
    }

    /// <summary>
    /// Frees the slot in the previous district, then claims a slot in the new one and animates the
    /// move there through MoveToDistrict.
    /// </summary>
    public override void CurrentDistrictChanged(string value)
    {
        // Clear slot
        var oldValue = (string)Staff._CurrentDistrictProperty.LastValue;
        // An empty previous district means the staff had no slot to free; a missing island view is
        // skipped as well.
        if (!string.IsNullOrEmpty(oldValue))
        {
            var request = QuerySystem.Start("GetDistrictIslandView");
            request.AddParameter("DistrictId", oldValue);
            var oldIslandView = QuerySystem.Complete<DistrictIslandView>(request);
            if (oldIslandView != null)
            {
                oldIslandView.FreeSlot(this);
            }
        }

        // An empty new district leaves the token where it is after its old slot was freed.
        if (string.IsNullOrEmpty(value))
        {
            // This is an unassigned staff
            return;
        }

        // Determine the new district and assign the right slot
        DistrictIslandView islandView = null;
        var request2 = QuerySystem.Start("GetDistrictIslandView");
        request2.AddParameter("DistrictId", value);
        islandView = QuerySystem.Complete<DistrictIslandView>(request2);

        // Without an island view for the new district no slot is claimed and the token does not
        // move.
        if (islandView == null)
        {
            return;
        }

        // Look up new slot assignment
        var newSlot = islandView.GetEmptyTokenSlot(this);
        // The slot is occupied before the move starts, so the slot is reserved even while the
        // token is still travelling.
        newSlot.Occupy(this);

        // Move to slot
        MoveToDistrict(newSlot.Transform);
    }

    /// <summary>
    /// Sends DISABLE, which only Idle and the check state have transitions for.
    /// </summary>
    public void MarkAsUnusable()
    {
        fsm.SendEvent(DISABLE);
    }

    /// <summary>
    /// Chooses ENABLE only when the staff can execute actions; unlike the check state, the ability
    /// to move alone is not enough here.
    /// </summary>
    public void MarkAsUsable()
    {
        if (Staff.CanExecuteActions())
        {
            fsm.SendEvent(ENABLE);
        }
        else
        {
            fsm.SendEvent(DISABLE);
        }
    }

    public bool IsIdle()
    {
        return fsm.GetCurrentState() == idle;
    }

    public bool IsTerrified()
    {
        return fsm.GetCurrentState() == terrorized;
    }

    public bool IsDisabled()
    {
        return fsm.GetCurrentState() == disabled;
    }

    /// <summary>
    /// True in every state other than Disabled, including Terrorized, moving and action states.
    /// </summary>
    public bool IsEnabled()
    {
        return !IsDisabled();
    }

    public bool CanExecuteActions()
    {
        return Staff.CanExecuteActions();
    }

    public bool CanMove()
    {
        return Staff.CanMove();
    }

    public string CurrentDistrict
    {
        get { return Staff.CurrentDistrict; }
    }

    private StaffSelectionVisual staffSelectionVisual;
    /// <summary>
    /// Attaches the shared selection visual under this token's selection anchor and optionally
    /// plays the staff's response sound; disabled tokens cannot be selected.
    /// </summary>
    public void Select(bool silently = false)
    {
        if (!IsEnabled())
        {
            return;
        }

        // The selection visual is shared between tokens and fetched once by query, then cached in
        // the field.
        if (staffSelectionVisual == null)
        {
            staffSelectionVisual = QuerySystem.Query<StaffSelectionVisual>("GetStaffSelectionVisual");
            Assertion.AssertNotNull(staffSelectionVisual);
        }

        // Attach visual indicator to the selected token
        staffSelectionVisual.transform.parent = staffSelectionVisualPosition;
        staffSelectionVisual.transform.localPosition = VectorUtils.ZERO;
        staffSelectionVisual.Show();

        // silently = true suppresses only the sound; the visual is still moved and shown.
        if (!silently)
        {
            DispatchResponseSoundSignal();
        }
    }

    /// <summary>
    /// Plays the staff's response sound only after game setup has finished and only when the staff
    /// defines a sound signal name.
    /// </summary>
    private void DispatchResponseSoundSignal()
    {
        if (!QuerySystem.Query<bool>("IsGameSetupFinished"))
        {
            return;
        }

        if (!string.IsNullOrEmpty(Staff.ResponseSoundSignal))
        {
            GameSignals.GetSignal(Staff.ResponseSoundSignal).Dispatch();
        }
    }

    /// <summary>
    /// Only removes the highlight; the shared selection visual is not hidden or detached here.
    /// </summary>
    public void Unselect()
    {
        selectionBehaviour.Unhighlight();
    }

    /// <summary>
    /// The highlight is given whether the staff can currently execute actions.
    /// </summary>
    public void Highlight()
    {
        selectionBehaviour.Highlight(Staff.CanExecuteActions());
    }

    public void Unhighlight()
    {
        selectionBehaviour.Unhighlight();
    }

    public Vector3 WorldPosition
    {
        get { return selfTransform.position; }
    }

    public Transform WorldTransform
    {
        get { return selfTransform; }
    }

    /// <summary>
    /// Maps the terror flag to TERRORIZE or TERROR_ENDED; both only take effect from Disabled and
    /// Terrorized respectively.
    /// </summary>
    public override void TerrorizedChanged(bool terrorized)
    {
        if (terrorized)
        {
            fsm.SendEvent(TERRORIZE);
        }
        else
        {
            fsm.SendEvent(TERROR_ENDED);
        }
    }

    /// <summary>
    /// Only a true flag is acted on; clearing it sends nothing, so re-enabling goes through
    /// MarkAsUsable.
    /// </summary>
    public override void DisabledChanged(bool disabled)
    {
        if (disabled)
        {
            fsm.SendEvent(DISABLE);
        }
    }

    public void Rally()
    {
        fsm.SendEvent(RALLY_EXECUTED);
    }

    public void Bribe()
    {
        fsm.SendEvent(BRIBE_EXECUTED);
    }

    public void Gift()
    {
        fsm.SendEvent(GIFT_EXECUTED);
    }

    public void Campaign()
    {
        fsm.SendEvent(CAMPAIGN_EXECUTED);
    }

    public void Blockade()
    {
        fsm.SendEvent(BLOCKADE_EXECUTED);
    }

    public void RaiseFunds()
    {
        fsm.SendEvent(RAISE_FUNDS_EXECUTED);
    }

    public void Fabricate()
    {
        fsm.SendEvent(FABRICATE_EXECUTED);
    }

    /// <summary>
    /// Sends THREATEN_EXECUTED, which leads Idle into the DoThreaten state with the THREATEN clip.
    /// </summary>
    public void Terrorize()
    {
        fsm.SendEvent(THREATEN_EXECUTED);
    }

    public void Report()
    {
        fsm.SendEvent(REPORT_EXECUTED);
    }

    public void DoGenericAction()
    {
        fsm.SendEvent(GENERIC_ACTION_EXECUTED);
    }

    /// <summary>
    /// Fetches the avatar named by Staff.Avatar rather than the passed value, registers it and
    /// renames the GameObject.
    /// </summary>
    public override void AvatarChanged(string value)
    {
        var request = QuerySystem.Start("RequestStaffTokenAvatar");
        request.AddParameter("StaffAvatarName", Staff.Avatar);
        var newAvatar = QuerySystem.Complete<StaffTokenAvatar>(request);
        RegisterAvatar(newAvatar);

        UpdateObjectName();

        // Check current state and update avatar animation

        if (fsm.GetCurrentState() == null)
        {
            // The first avatar assignment is what starts the machine, since no state has been
            // entered before it.
            StartBehaviour();
        }
        else if(fsm.GetCurrentState() == disabled)
        {
            this.ShowAsDisabled();
        }
        else if(fsm.GetCurrentState() == terrorized)
        {
            this.ShowAsTerrorized();
        }
        else if(fsm.GetCurrentState() == idle)
        {
            avatar.Play(StaffAnimClip.IDLE);
        }
    }

    /// <summary>
    /// Renames the GameObject and sets the hover text to the staff name.
    /// </summary>
    public override void NameChanged(string newName)
    {
        UpdateObjectName();
        hoverDispatcher.ExplicitText = Staff.Name;
    }

    /// <summary>
    /// Produces names in the form "&lt;Name&gt;.&lt;Type&gt;.StaffTokenView".
    /// </summary>
    private void UpdateObjectName()
    {
        name = Staff.Name + "." + Staff.Type + ".StaffTokenView";
    }

    /// <summary>
    /// Applies the disabled look; with no avatar registered this does nothing.
    /// </summary>
    private void ShowAsDisabled()
    {
        if(avatar == null)
        {
            return;
        }

        avatar.ShowAsDisabled();
        avatar.Play(StaffAnimClip.UNSELECTED);
        avatar.ShowAsNormal();
    }

    /// <summary>
    /// Applies the terrorized look; with no avatar registered this does nothing.
    /// </summary>
    private void ShowAsTerrorized()
    {
        if (avatar == null)
        {
            return;
        }

        avatar.ShowAsTerrorized();
    }
}
