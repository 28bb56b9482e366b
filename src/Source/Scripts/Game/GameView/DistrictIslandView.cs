/*
 * View for one district on the map. It spawns and recycles pooled token and border child views as
 * the district's scandals, funds and reputations are added or removed. It also exposes the
 * district's visual elements (token slots, selection marks, colouring, borders) to other views and
 * keeps a neighbour list used for selection and A* traversal. Visual elements come lazily from the
 * "GetDistrictVisualElement" query through the VisualElements property and are cached. Turn
 * switches trigger the reset command, and ownership changes queue a notification check that runs
 * one frame after the next Update. GetUndecidedScore counts how many of five comparisons favour
 * the current candidate.
 */
using System.Collections;
using System.Collections.Generic;
using Common;
using Common.Query;
using Common.Signal;
using Common.Utils;
using Game;
using UnityEngine;

public class DistrictIslandView : DistrictIslandViewViewBase, IRecyclable 
{
    /// <summary>
    /// AddNeighborView creates this list when missing and Recycle clears it, so one list instance
    /// is reused across pooled lifetimes.
    /// </summary>
    [SerializeField]
    private List<DistrictIslandView> neighbors;

    /// <summary>
    /// Child views are keyed by their view model's Identifier so the matching Removed callback can
    /// look them up and return them to the pool.
    /// </summary>
    private readonly RecyclingContainer scandalViewContainer = new RecyclingContainer();
    private readonly RecyclingContainer fundsViewContainer = new RecyclingContainer();
    private readonly RecyclingContainer borderViewContainer = new RecyclingContainer();
    /// <summary>
    /// Kept alongside borderViewContainer so ShowBorderDueToReputation can walk every live border
    /// view.
    /// </summary>
    private readonly SimpleList<DistrictBorderView> borderViewList = new SimpleList<DistrictBorderView>();
    private TokenSlot[] slots; 

    /// <summary>
    /// Entries 0 and 1 are picked by scandal.Index for scandal tokens and by which candidate
    /// blockades the district in BlockedChanged.
    /// </summary>
    private readonly static Color[] SCANDAL_COLORS = { ColorUtils.NewColor(1, 147, 230, 255), ColorUtils.NewColor(251, 49, 52, 255) };
    private readonly static Color BLOCKED_COLOR = ColorUtils.NewColor(255, 170, 85, 255);
    private readonly static Color UNBLOCKED_COLOR = ColorUtils.WHITE;

    private const string SCANDAL_TOKEN_VIEW_PREFAB = "ScandalTokenViewTk2d";
    private const string FUNDS_TOKEN_VIEW_PREFAB = "FundsTokenView";
    private const string DISTRICT_BORDER_VIEW_PREFAB = "DistrictBorderView";
    
    /// <summary>
    /// Assigned by SetAStarHandle and cleared by Recycle so a reused view can take a new handle.
    /// </summary>
    private JalnoRix.AStar.NodeHandle<DistrictIslandView> aStarHandle;
    private Transform cachedTransform;
    private DistrictVisualElements visualElements; // IMPORTANT: Not always available. Resolve together w/ the VisualPosition.
    private SwarmItem swarm;

    /// <summary>
    /// Set by OwnershipSignalChanged and consumed by the next Update, which starts the deferred
    /// notification check.
    /// </summary>
    private bool checkFullyOwnedStatus;

    public override void Awake()
    {
        base.Awake();
        swarm = GetComponent<SwarmItem>();
        Assertion.AssertNotNull(swarm);
        cachedTransform = transform;
        // Removed again in OnDestroy.
        GameSignals.SWITCH_TURN_EXECUTED.AddListener(ResetOnEndTurn);
    }

    /// <summary>
    /// Resolves on demand, so callers need not resolve first; it still returns null when the query
    /// has no resolver.
    /// </summary>
    private DistrictVisualElements VisualElements 
    {
        get 
        {
            if(visualElements == null)
            {
                ResolveVisualElements();
            }
            return visualElements;    
        }
    }
    
    public Vector3 VisualPosition 
    {
        get 
        {
            // Goes through VisualElements, so the first read triggers resolution.
            return VisualElements.WorldPosition;
        }
    }

    private void ResolveVisualElements() 
    {
        if(!QuerySystem.HasResolver("GetDistrictVisualElement"))
        {
            visualElements = null;
            return;
        }
        var request = QuerySystem.Start("GetDistrictVisualElement");
        request.AddParameter("DistrictId", District.Identifier);
        visualElements = QuerySystem.Complete<DistrictVisualElements>(request);
        Assertion.AssertNotNull(visualElements);
    }

    public override void OnDestroy() 
    {
        base.OnDestroy();
        GameSignals.SWITCH_TURN_EXECUTED.RemoveListener(ResetOnEndTurn);
    }

    public override void ScandalsAdded(ScandalViewModel scandal) 
    {
        ScandalTokenView scandalToken = InstantiateView(SCANDAL_TOKEN_VIEW_PREFAB, scandal) as ScandalTokenView;
        scandalViewContainer.Add(scandal.Identifier, scandalToken);
        scandalToken.SetBackgroundColor(SCANDAL_COLORS[scandal.Index]);
        scandalToken.gameObject.name = scandal.ParentDistrict.Identifier + "." + scandal.CandidateId + ".Scandal";
        // Checks the raw field rather than the property, so this callback never triggers the
        // query; the token is positioned only if visuals are already resolved, at the slot
        // matching the scandal's index.
        if(visualElements != null)
        {
            scandalToken.transform.position = VisualElements.GetScandalSlotAt(scandal.Index).position;
        }
    }

    public override void ScandalsRemoved(ScandalViewModel scandal) 
    {
        // Unbind comes before Recycle so the pooled token is detached from this scandal before it
        // can be reused.
        ScandalTokenView scandalToken = scandalViewContainer.Get(scandal.Identifier) as ScandalTokenView;
        scandalToken.Unbind();
        scandalViewContainer.Recycle(scandal.Identifier);
    }

    public override void FundsAdded(FundsViewModel funds) 
    {
        FundsTokenView fundsToken = InstantiateView(FUNDS_TOKEN_VIEW_PREFAB, funds) as FundsTokenView;
        // Init subscribes the token to the end-of-week signal; the token's own Recycle removes
        // that listener.
        fundsToken.Init();
        fundsViewContainer.Add(funds.Identifier, fundsToken);
        fundsToken.gameObject.name = funds.ParentDistrict.Identifier + "." + funds.CandidateId + ".Funds";
    }

    public override void FundsRemoved(FundsViewModel funds) 
    {
        FundsTokenView fundsToken = fundsViewContainer.Get(funds.Identifier) as FundsTokenView;
        fundsToken.Unbind();
        fundsViewContainer.Recycle(funds.Identifier);
    }

    public override void ReputationCollectionAdded(ReputationViewModel reputation) 
    {
        base.ReputationCollectionAdded(reputation);
        DistrictBorderView borderView = InstantiateView(DISTRICT_BORDER_VIEW_PREFAB, reputation) as DistrictBorderView;
        borderViewContainer.Add(reputation.Identifier, borderView);
        borderViewList.Add(borderView);
        borderView.gameObject.name = reputation.ParentDistrict.Identifier + "." + reputation.CandidateId + ".Reputation.DistrictBorderView";
        // A border view created before visuals resolve gets no renderer, and its border updates
        // return early.
        if(visualElements != null)
        {
            borderView.Init(VisualElements.BorderRenderer);
        }
    }

    public override void ReputationCollectionRemoved(ReputationViewModel reputation) 
    {
        DistrictBorderView borderView = borderViewContainer.Get(reputation.Identifier) as DistrictBorderView;
        borderView.Unbind();
        // Dropped from the list as well as the container so ShowBorderDueToReputation stops
        // refreshing it.
        borderViewList.Remove(borderView);
        borderViewContainer.Recycle(reputation.Identifier);
    }

    public TokenSlot FindSlotOccupiedBy(StaffTokenView staffTokenView) 
    {
        return VisualElements.FindSlotOccupiedBy(staffTokenView);
    }

	public TokenSlot GetEmptyTokenSlot(StaffTokenView staffView) 
    {
        TokenSlot slot = VisualElements.GetEmptyTokenSlot(staffView);
		// A null slot fails the assertion with the district identifier in the message.
		Assertion.Assert(slot != null, "There are no more empty slots. This should not happen. >> " + District.Identifier);
        return slot;
	}

	public void FreeSlot(StaffTokenView token)
	{
        VisualElements.FreeSlot(token);
	}

	private IEnumerator PrepareLater() 
	{
		yield return null;
		ExecutePrepare();
	}
	
	public void AddNeighborView(DistrictIslandView neighbor) 
	{
		if(neighbors == null) 
		{
			neighbors = new List<DistrictIslandView>();
		}
		neighbors.Add(neighbor);
	}

    public void Recycle() 
    {
        // Clearing the handle lets SetAStarHandle's assertion pass when the pooled view is set up
        // again.
        aStarHandle = null;
        neighbors.Clear();
        swarm.Recycle();
    }

    public Vector3 EventPosition 
    {
        get 
        {
            return visualElements.EventPosition;
        }
    }

    public void MarkAsSelectable() 
    {
        VisualElements.MarkAsSelectable();
    }

    public void MarkAsNormal() 
    {
        VisualElements.MarkAsNormal();
        VisualElements.UpdateBlockedState();
        visualElements.UpdateArrowSlots(false);
    }

    public void MarkAsUnselectable() 
    {
        VisualElements.MarkAsUnselectable();
    }

    /// <summary>
    /// With a null condition every neighbour is marked; otherwise only neighbours meeting it are.
    /// </summary>
    public void MarkNeighborsAsSelectable(ICondition<DistrictIslandView> condition = null) 
    {
        for(int i = 0; i < neighbors.Count; ++i)
        {
            if((condition != null) && (!condition.IsMet(neighbors[i])))
            {
                continue;
            }
            neighbors[i].MarkAsSelectable();
            // Passes true when the neighbour's district identifier differs from this district's.
            visualElements.UpdateArrowSlots(District.Identifier != neighbors[i].District.Identifier);
        }
    }

    public bool Selectable 
    {
        get 
        {
            return VisualElements.Selectable;
        }
    }

    public void ShowAsColored(Color color)
    {
        visualElements.Color = color;
        visualElements.ShowAsColorOnly();
    }

    public void ShowAsTextured()
    {
        visualElements.ShowAsTextured();
    }

    public void ShowPlainBorder(Color color)
    {
        VisualElements.BorderRenderer.BorderColor = color;
        VisualElements.BorderRenderer.ShowClearBorder();
    }

    /// <summary>
    /// Re-applies each reputation's border state on the shared border renderer, which
    /// ShowPlainBorder also writes to.
    /// </summary>
    public void ShowBorderDueToReputation() 
    {
        for(int i = 0; i < borderViewList.Count; ++i) 
        {
            borderViewList[i].UpdateDisplay();
        }
    }

    public override void BlockedChanged(bool flag)
    {
        // Does nothing when visuals cannot be resolved.
        if(VisualElements == null) 
        {
            return;
        }
        VisualElements.Blocked = flag;
        VisualElements.UpdateBlockedState();
        if(flag)
        {
            CandidatesManagerViewModel candidatesManager = District.BlockedBy.GetCandidateViewModel().ParentCandidatesManager;
            BlockadeTokenView blockadeTokenView = visualElements.BlockadeTokenView;
            // The blockade token takes colour 0 when Candidate1 holds the blockade, otherwise
            // colour 1.
            if(District.IsBlockadedBy(candidatesManager.Candidate1.Identifier))
            {
                blockadeTokenView.SetBackgroundColor(SCANDAL_COLORS[0]);
            }
            else
            {
                blockadeTokenView.SetBackgroundColor(SCANDAL_COLORS[1]);
            }
        }
    }
    
    private void ResetOnEndTurn(ISignalParameters parameters)
    {
        // The signal carries the candidate whose turn begins under "CurrentCandidate"; it is
        // handed to the reset command.
        CandidateViewModel nextCandidate = (CandidateViewModel) parameters.GetParameter("CurrentCandidate");
        ExecuteResetOnEndTurn(nextCandidate);
    }

    public void SetAStarHandle(JalnoRix.AStar.NodeHandle<DistrictIslandView> handle) 
	{
		// A handle may be set only once per lifetime; Recycle clears it.
		Assertion.Assert(aStarHandle == null);
		aStarHandle = handle;
	}

	public JalnoRix.AStar.NodeHandle<DistrictIslandView> AStarHandle 
	{ 
		get 
		{ 
			Assertion.AssertNotNull(aStarHandle);
			return aStarHandle; 
		}
	}

	public void TraverseNeighborDistricts(IVisitor<DistrictIslandView> visitor) 
	{
        for(int i = 0; i < neighbors.Count; ++i)
		{
			visitor.Visit(neighbors[i]);
		}
	}

	public int NeighborCount
	{
		get 
		{
			return neighbors.Count;
		}
	}

	public DistrictIslandView GetNeighborAt(int index)
	{
		return neighbors[index];
	}

	public Transform CachedTransform 
	{ 
		get 
		{
			return cachedTransform;
		}
	}

	public override void SelectedChanged(bool selected) 
	{
		// it will be null immediately after the first phase command execution.
		if(visualElements == null)
		{
			return;
		}
		// Selection starts the structure animation, deselection stops it.
		if(selected) 
		{
			visualElements.PlayStructureAnimation();	
		}
		else 
		{
			visualElements.StopStructureAnimation();
		}
	}

	public override void OwnershipSignalChanged(int value) 
	{
        var candidatesManager = District.ParentDistrictsManager.ParentModelCenter.CandidatesManager;
		if(candidatesManager.CurrentCandidate == null)
        {
            // game has not started yet.
            return;
        }
		// The fully-owned acquisition command runs for both candidates, then the flag has the next
		// Update schedule the notification check.
		ExecuteProcessFullyOwnedAcquisition(candidatesManager.Candidate1.Identifier);
		ExecuteProcessFullyOwnedAcquisition(candidatesManager.Candidate2.Identifier);
		checkFullyOwnedStatus = true;
	}
	
	public override void Update()
	{
		base.Update();
		// this is to ensure that all ValueChanged event have been processed
		// otherwise, inside the NotificationManager.FilterBadges the parameter ViewModel passed
		// as parameter might be used while it's de-initialized (ie. binding unchanged).
		if(checkFullyOwnedStatus)
		{
			StartCoroutine(CheckFullyOwnedStatus());
			// Cleared right after starting the coroutine so each ownership change yields a single
			// check.
			checkFullyOwnedStatus = false;
		}
	}

	private IEnumerator CheckFullyOwnedStatus()
	{
		// Waits one frame before running the notification command.
		yield return null;
		ExecuteCheckForNotifications();
	}

    /// <summary>
    /// Scores 0 to 5, one point each when the current candidate beats the opponent on reputation,
    /// average patron relationship, platform points, fewer displayed scandals and action count;
    /// ties score nothing. Example: higher reputation and fewer scandals, equal elsewhere, gives 2.
    /// </summary>
    public int GetUndecidedScore() 
    {
        int result = 0;
        DistrictViewModel district = District;
        CandidateViewModel currentCandidateViewModel = district.ParentDistrictsManager.ParentModelCenter.CandidatesManager.CurrentCandidate;
        ReputationViewModel reputation = district.FindReputation(currentCandidateViewModel.Identifier);
        if(reputation.Value > reputation.Opponent.Value)
        {
            ++result;
        }
        if(district.GetAveragePatronRelationship(currentCandidateViewModel.Identifier) > district.GetAveragePatronRelationship(currentCandidateViewModel.Opponent.Identifier))
        {
            ++result;
        }
        if(GetPlatformPoints(district, currentCandidateViewModel) > GetPlatformPoints(district, currentCandidateViewModel.Opponent))
        {
            ++result;
        }
        if(district.FindScandal(currentCandidateViewModel.Identifier).DisplayCount < district.FindScandal(currentCandidateViewModel.Opponent.Identifier).DisplayCount)
        {
            ++result;
        }
        if(district.FindActionCount(currentCandidateViewModel.Identifier).Value > district.FindActionCount(currentCandidateViewModel.Opponent.Identifier).Value)
        {
            ++result;
        }
        return result;
    }

    private int GetPlatformPoints(DistrictViewModel district, CandidateViewModel candidate)
    {
        // Platform points are the sum of the scores of the candidate's first two issues.
        int issue1Score = GetIssueScore(district, candidate.Issues[0]);
        int issue2Score = GetIssueScore(district, candidate.Issues[1]);
        return issue1Score + issue2Score;
    }

    private int GetIssueScore(DistrictViewModel district, IssueViewModel issue) 
    {
        // An issue scores concern level times issue value when the district has a concern with
        // that name, else 0; for example, level 2 and value 3 give 6.
        if(district.HasConcern(issue.Name))
        {
            var concern = district.FindConcern(issue.Name);
            return concern.Level * issue.Value;
        }
        return 0;
    }
}
