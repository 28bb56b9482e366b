/*
 * Seeds each patron's relationship with both candidates for one district set. Execute gathers the
 * set's districts and reads the difficulty's opponent patron ratio. It splits a quota of
 * (districts × 3 − 6) patrons between candidate 1 (patronCount1) and candidate 2 (patronCount2).
 * Patrons in every district except the two starting districts are then assigned one by one. A
 * random side is picked, redirected to the other side when its quota is used up. Candidate 1 gets
 * a value from 61–75 or 26–40, and candidate 2 gets the rest of 100. The two counters are the
 * state shared between Execute and the per-patron Distribute.
 */
using System;
using Common;
using Common.Query;
using Common.Utils;
using UnityEngine;

namespace Game
{
	internal class RelationshipDistributor
	{
		private int patronCount1;
		private int patronCount2;
		
		private SimpleList<DistrictViewModel> districtList = new SimpleList<DistrictViewModel>();
		
		public void Execute (DistrictsManagerViewModel districtsManager, string districtSetId)
		{
			this.districtList.Clear();

			CandidatesManagerViewModel candidatesManager = districtsManager.ParentModelCenter.CandidatesManager;
			
			for (int i = 0; i < districtsManager.Districts.Count; i++)
			{
				DistrictViewModel current = districtsManager.Districts[i];

				if (districtSetId.Equals(current.DistrictSet))
				{
					districtList.Add(current);
				}
			}
			
			Assertion.Assert(districtList.Count > 0);
			
			// calculates the the limit of supporters using patron ratios per districts
			// and opponent patron ratio for the selected difficulty

			float opponentPatronRatio = ResolveOpponentPatronSupportRatio(districtsManager);

			int districtCount = districtList.Count;
			// Example: 8 districts and a ratio of 0.4 give 18 patrons, so patronCount2 = ceil(7.2)
			// = 8 and patronCount1 = 10. Rounding up favours the opponent by at most one.
			int maxPatronCount = (districtCount * 3) - 6;
			patronCount2 = Mathf.CeilToInt(maxPatronCount * opponentPatronRatio);
			patronCount1 = maxPatronCount - patronCount2;
			
			for (int i = 0; i < districtList.Count; i++)
			{
				DistrictViewModel current = districtList[i];
				Distribute(current, candidatesManager);
			}
		}

		private float ResolveOpponentPatronSupportRatio (DistrictsManagerViewModel districtsManager)
		{
			string difficulty = districtsManager.ParentModelCenter.Difficulty;
			Assertion.AssertNotNull(difficulty);

			IQueryRequest request = QuerySystem.Start("GetDifficultyType");
			request.AddParameter("Id", difficulty);
			DifficultyData difficultyData = QuerySystem.Complete<DifficultyData>(request);

			return difficultyData.OpponentPatronRatio;
		}
		
		private void Distribute(DistrictViewModel district, CandidatesManagerViewModel candidatesManager)
		{
			// Patrons in either candidate's starting district are left untouched and do not use up
			// any quota.
			if (candidatesManager.Candidate1.StartingDistrict.Equals(district.Identifier)
			||  candidatesManager.Candidate2.StartingDistrict.Equals(district.Identifier))
			{
				return;
			}

			for (int i = 0; i < district.Patrons.Count; i++)
			{
				PatronViewModel current = district.Patrons[i];
				Distribute(current, candidatesManager);
			}
		}

		private void Distribute(PatronViewModel patron, CandidatesManagerViewModel candidatesManager)
		{
			// A roughly even coin flip, which the quota checks below may override.
			bool supportCandidate1 = UnityEngine.Random.Range(0f, 1f) > 0.5f;

			// check max value

			if (supportCandidate1 && patronCount1 == 0)
			{
				supportCandidate1 = false;
			}
			
			if (!supportCandidate1 && patronCount2 == 0)
			{
				supportCandidate1 = true;
			}
		
			int randomMin = 0;
			int randomMax = 0;

			if (supportCandidate1)
			{
				randomMin = 61;
				randomMax = 75;
			}
			else
			{
				randomMin = 26;
				randomMax = 40;
			}

			RelationshipViewModel drexelRel = patron.FindRelationship(candidatesManager.Candidate1.Identifier);
		    // The int overload of Random.Range excludes its upper bound, hence the +1 making 75
		    // (or 40) reachable.
		    drexelRel.Value = UnityEngine.Random.Range(randomMin, randomMax + 1);
		
			RelationshipViewModel colunaRel = patron.FindRelationship(candidatesManager.Candidate2.Identifier);
			// The pair always sums to 100. Example: candidate 1 drawn at 68 leaves 32; a draw of
			// 30 leaves candidate 2 at 70.
			colunaRel.Value = 100 - drexelRel.Value;
			
			Assertion.Assert(drexelRel.Value + colunaRel.Value == 100);

			UpdateSupportCount(supportCandidate1);
		}

		private void UpdateSupportCount(bool supportCandidate1)
		{
			if (supportCandidate1)
			{
				Assertion.Assert(patronCount1 > 0);
				patronCount1--;
			}
			else
			{
				Assertion.Assert(patronCount2 > 0);
				patronCount2--;
			}
		}
    }
}
