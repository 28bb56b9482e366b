/*
 * Lowers each candidate's reputation in a few rarely visited districts and records one decay entry
 * for each change, for display. The public pass clears the old entries, handles every candidate in
 * turn, and then resets all visit counts. Each candidate's pass sorts a reused visit list by count
 * and decays up to three eligible districts through the injected controllers.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ReputationDecayManagerController : ReputationDecayManagerControllerBase
{
    [Inject]
    public ReputationDecayController decayController { get; set; }
    
    [Inject]
    public ReputationController reputationController { get; set; }

    /// <summary>
    /// Upper limit on the districts decayed per candidate in each pass; fewer are processed when
    /// fewer districts qualify.
    /// </summary>
    private const int DISTRICT_COUNT_TO_PROCESS = 3;
    
    /// <summary>
    /// Reused for each candidate and cleared at the start of each pass.
    /// </summary>
    private List<VisitViewModel> sortedVisits = new List<VisitViewModel>();
    
    public ReputationDecayManagerController()
    {
    }

    public override void InitializeReputationDecayManager(ReputationDecayManagerViewModel reputationDecayManager)
    {
    }

    public override void AddDecayItem(ReputationDecayManagerViewModel reputationDecayManager, ReputationDecayViewModel source)
    {
        // The stored entry is a fresh instance that holds only the source's District; its
        // CandidateId and DecayAmount are not carried over.
        ReputationDecayViewModel copy = decayController.CreateReputationDecay();
        copy.District = source.District;
        reputationDecayManager.DecayItems.Add(copy);
    }

    public override void ClearDecayItems(ReputationDecayManagerViewModel reputationDecayManager)
    {
        reputationDecayManager.DecayItems.Clear();
    }

    public override void ApplyReputationDecay(ReputationDecayManagerViewModel reputationDecayManager)
    {
        // clear UI list for new data.
        ClearDecayItems(reputationDecayManager);
        
        CandidatesManagerViewModel candidatesManager = reputationDecayManager.ModelCenter.CandidatesManager;
        for (int i = 0; i < candidatesManager.Candidates.Count; i++)
        {
            ApplyReputationDecay(reputationDecayManager, candidatesManager.Candidates[i]);
        }
        
        // Visit counts are reset only after every candidate has been processed, because the sort
        // for each candidate reads them.
        DistrictsManagerViewModel districtsManager = reputationDecayManager.ModelCenter.DistrictsManager;
        for (int i = 0; i < districtsManager.CurrentMapDistricts.Count; i++)
        {
            ResetVisitCount(districtsManager.CurrentMapDistricts[i]);
        }
    }

    private static void ResetVisitCount(DistrictViewModel district)
    {
        for (int j = 0; j < district.Visits.Count; j++)
        {
            district.Visits[j].Count = 0;
        }
    }

    private void ApplyReputationDecay(ReputationDecayManagerViewModel reputationDecayManager, CandidateViewModel candidate)
    {
        sortedVisits.Clear();
        
        DistrictsManagerViewModel districtsManager = reputationDecayManager.ModelCenter.DistrictsManager;
        for (int i = 0; i < districtsManager.CurrentMapDistricts.Count; i++)
        {
            VisitViewModel visit = districtsManager.CurrentMapDistricts[i].FindVisit(candidate.Identifier);
            sortedVisits.Add(visit);
        }
            
        // Ascending order puts the least visited districts first, so they are the ones that decay.
        // Equal counts can end up in any order, because List.Sort is not stable.
        sortedVisits.Sort(VisitCountComparison);
            
        int districtProcessed = 0;
        for (int i = 0; i < sortedVisits.Count; i++)
        {
            VisitViewModel sortedVisit = sortedVisits[i];
            // Three kinds of district are skipped and do not count toward the limit: the
            // candidate's starting district, fully owned districts, and districts where the
            // candidate has zero reputation.
            if (candidate.StartingDistrict.Equals(sortedVisit.ParentDistrict.Identifier))
            {
                continue;
            }

            if (sortedVisit.ParentDistrict.IsFullyOwned(candidate.Identifier))
            {
                continue;
            }

            ReputationViewModel reputation = sortedVisit.ParentDistrict.FindReputation(candidate.Identifier);
            if (reputation.Value == 0)
            {
                continue;
            }
            
            ReputationDecayViewModel decay = ProcessReputationDecay(sortedVisit.ParentDistrict, candidate.Identifier);
            reputationDecayManager.DecayItems.Add(decay);
            
            districtProcessed++;
            if (districtProcessed >= DISTRICT_COUNT_TO_PROCESS)
            {
                break;
            }
        }
    }

    private ReputationDecayViewModel ProcessReputationDecay(DistrictViewModel district, String candidateId)
    {
        ReputationDecayViewModel decay = decayController.CreateReputationDecay();
        decay.District = district;
        decay.CandidateId = candidateId;
        ReputationViewModel reputation = district.FindReputation(candidateId);
        // Decay is half the reputation scaled by the share of the population not yet won,
        // truncated by the int cast. With reputation 40 and population 100 it is 40 * 0.6 * 0.5 =
        // 12. When reputation equals population it is 0.
        decay.DecayAmount = (int)(reputation.Value * ((float)(district.Population - reputation.Value)/district.Population) * 0.5f);
        reputationController.Decrease(reputation, decay.DecayAmount);

        return decay;
    }

    private static int VisitCountComparison(VisitViewModel a, VisitViewModel b)
    {
        return a.Count - b.Count;
    }
}
