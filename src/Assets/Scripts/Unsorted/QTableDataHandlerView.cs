/*
 * Keeps state records for the "Fabricate" action. Each record added is split into two copies: one
 * aimed at the district's scandal for the candidate, the other at the scandal for the opponent. A
 * scandal-exposed handler totals the budget and logistics of the records aimed at the exposed
 * scandal.
 */
using UnityEngine;
using Game;
using Common.Signal;
using Common.Utils;

public class QTableHandlerView
{
	private float learningRate;
	private SimpleList<QTableStateData> fabricateDataList = new SimpleList<QTableStateData>();
	private SimpleList<QTableStateData> removalList = new SimpleList<QTableStateData>();

	public void Init(float learningRate)
	{
		this.learningRate = learningRate;
	}

	public void AddFabricateData(QTableStateData data)
	{
		// Only records whose Action is "Fabricate" are accepted.
		Assertion.Assert("Fabricate".Equals(data.Action));
		QTableStateData dataA = new QTableStateData();
		data.CopyTo(dataA);
		dataA.TargetScandal = dataA.District.FindScandal(dataA.Candidate.Identifier);
		fabricateDataList.Add(dataA);

		QTableStateData dataB = new QTableStateData();
		data.CopyTo(dataB);
		dataB.TargetScandal = dataB.District.FindScandal(dataB.Candidate.Opponent.Identifier);
		fabricateDataList.Add(dataB);
	}

	private void OnScandalExposed(ISignalParameters parameters)
	{
		ScandalViewModel scandal = parameters.GetParameter("ScandalViewModel") as ScandalViewModel;
		int reputationChange = (int) parameters.GetParameter("ReputationChange");
		int totalBudget = 0;
		int totalLogistics = 0;
		CandidateViewModel originalCandidate = null;
		
		for(int i = 0; i < fabricateDataList.Count; i++)
		{
			QTableStateData data = fabricateDataList[i];
			// Matching compares references to the ScandalViewModel from the signal, not ids.
			if(data.TargetScandal == scandal)
			{
				totalBudget += data.Budget;
				totalLogistics += data.LogisticsUsed;
				if(originalCandidate == null)
				{
					originalCandidate = data.Candidate;
				}
				removalList.Add(data);
			}
		}
		
		for(int i = 0; i < removalList.Count; i++)
		{
		
		}
		removalList.Clear();
	}
}
