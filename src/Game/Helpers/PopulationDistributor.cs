/*
 * Spreads a district set's total population over its districts in units of 100. Execute collects
 * the set's districts and turns their PopulationWeight values into fractions of the total for a
 * weighted roulette. It queries the set's population, then for each whole unit draws a district by
 * weight and adds 100 to it. The roulette and list are reused and cleared at the start of every
 * call.
 */
using System;
using Common;
using Common.Query;
using Common.Utils;

namespace Game
{
    internal class PopulationDistributor
    {
		private const int UNIT_DISTRIBUTION = 100;

		private Roulette<DistrictViewModel> roulette = new Roulette<DistrictViewModel>();

		private SimpleList<DistrictViewModel> districtList = new SimpleList<DistrictViewModel>();
		
		public void Execute (DistrictsManagerViewModel districtsManager, string districtSetId)
		{
			this.roulette.Clear();
			this.districtList.Clear();
			
			for (int i = 0; i < districtsManager.Districts.Count; i++)
			{
				if (districtSetId.Equals(districtsManager.Districts[i].DistrictSet))
				{
					districtList.Add(districtsManager.Districts[i]);
				}
			}

			Assertion.Assert(districtList.Count > 0);
			
			float populationWeight = 0f;
			for (int i = 0; i < districtList.Count; i++)
			{
				populationWeight += districtList[i].RawData.PopulationWeight;
			}
			
			for (int i = 0; i < districtList.Count; i++)
			{
				DistrictViewModel current = districtList[i];
				float normalizedWeight = current.RawData.PopulationWeight / populationWeight;
				// Every district needs a positive weight; one with zero weight fails this
				// assertion.
				Assertion.Assert(normalizedWeight > 0f);
				roulette.Add(current, normalizedWeight);
			}
			
			IQueryRequest request = QuerySystem.Start("GetDistrictSetDataById");
			request.AddParameter("Id", districtSetId);
			DistrictSetData districtSetData = QuerySystem.Complete<DistrictSetData>(request);
			
			// Integer division drops the remainder. Example: population 1,250 gives 12 draws, and
			// the last 50 people are not assigned.
			int loops = districtSetData.Population/UNIT_DISTRIBUTION;
			for (int i = 0; i < loops; i++)
			{
				roulette.SelectRandom().AddPopulation(UNIT_DISTRIBUTION);
			}
		}
    }
}
