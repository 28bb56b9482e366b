using Common;
using Game;
using UnityEngine;

// Listens to the ReputationViewModel and updates the DistrictBorderRenderer corresponding
// to this reputation.
// The only reason DistrictBorderRenderer is not added to DistrictBorderView directly is to avoid 
// having all position related logic inside this class. Although this is not a scalable
// solution, it should suffice for the existing use-case; it will do for now.
public class DistrictBorderView : DistrictBorderViewViewBase, IRecyclable
{
    /// <summary>
    /// Null until Init. Until then UpdateBorderState returns without touching anything.
    /// </summary>
    private DistrictBorderRenderer borderRenderer;
    private SwarmItem swarm;

    public override void Awake() 
    {
        base.Awake();
        swarm = GetComponent<SwarmItem>();
        Assertion.AssertNotNull(swarm);
    }

    public void Init(DistrictBorderRenderer borderRenderer) 
    {
        this.borderRenderer = borderRenderer;
        UpdateDisplay();
    }

    public void Recycle() 
    {
        swarm.Recycle();
    }
    
    public void UpdateDisplay()
    {
        // A manual refresh reuses the value-change path. The value itself is not used.
        ValueChanged(Reputation.Value);
    }

    public override void ValueChanged(int newValue) 
    {
        UpdateBorderState();
    }

    public override void ViewSignalChanged(int value) 
    {
        UpdateBorderState();
    }

    /// <summary>
    /// Every reputation's border view in a district is given the same renderer. The side holding
    /// the bailiwick colors it and shows it full when the district is fully owned. The other side
    /// hides it only when the opponent does not hold the bailiwick either, so it never overrides
    /// the owner.
    /// </summary>
    private void UpdateBorderState() 
    {
        DistrictViewModel district = Reputation.ParentDistrict;
        if((district == null) || (borderRenderer == null))
        {
            return;
        }
        if(district.IsBailiwick(Reputation.CandidateId))
        {
            ChangeBorderColor();
            if(district.IsFullyOwned(Reputation.CandidateId))
            {
                borderRenderer.ShowFull();
            }
            else
            {
                borderRenderer.Show();
            }
        }
        else // I'm an opponent candidate reputation...
        {
            ReputationViewModel candidateReputation = district.FindOpponentReputation(Reputation.CandidateId);
            if(candidateReputation == null) 
            {
                // The opponent's reputation is not present yet, so the renderer is left as it is.
                return;
            }
            if(!district.IsBailiwick(candidateReputation.CandidateId)) 
            {
                borderRenderer.Hide();
            }
            // else, I should remain visible; it's handled by the code above.
        }
    }

    private void ChangeBorderColor() 
    {
        Assertion.AssertNotNull(borderRenderer);
        // The candidate is identified by its position in ReputationCollection. Index 0 gets
        // Candidate1Color and index 1 gets Candidate2Color. Any other entry leaves the color
        // unchanged.
        if(IsCandidate1()) 
        {
            borderRenderer.BorderColor = GameTheme.GetThemeColor("Candidate1Color");
        }
        else if(IsCandidate2()) 
        {
            borderRenderer.BorderColor = GameTheme.GetThemeColor("Candidate2Color");
        }
    }

    private bool IsCandidate1() 
    {
        return Reputation.ParentDistrict.ReputationCollection[0] == Reputation; // brittle
    }

    private bool IsCandidate2() 
    {
        return Reputation.ParentDistrict.ReputationCollection[1] == Reputation; // brittle
    }
}
