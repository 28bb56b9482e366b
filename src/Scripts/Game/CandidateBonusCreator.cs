/*
 * Turns a parsed CandidateBonusData into a CandidateBonusViewModel. It copies the id, type and the
 * data reference, then creates one ParameterViewModel per data parameter, in the same order, with
 * its key and value copied. Both kinds of view model are obtained from the injected controllers
 * rather than being constructed here.
 */
using Common;
using Common.Query;
using Common.Xml;
using System;
using UnityEngine;
using Debug = UnityEngine.Debug;

namespace Game
{
	internal class CandidateBonusCreator
	{
		private readonly CandidateBonusController candidateBonusController;
		private readonly ParameterController parameterController;

		public CandidateBonusCreator(
			CandidateBonusController candidateBonusController,
			ParameterController parameterController)
		{
			this.candidateBonusController = candidateBonusController;
			this.parameterController = parameterController;
		}

		public CandidateBonusViewModel Create(CandidateBonusData data)
		{
			CandidateBonusViewModel candidateBonus = candidateBonusController.CreateCandidateBonus();
			candidateBonus.Id = data.Id;
			candidateBonus.Data = data;
			candidateBonus.Type = data.Type;
			// The parameters are appended in data order, so index i of Parameters mirrors
			// GetParameterAt(i).
			for(int i = 0; i < data.ParameterCount; i++)
			{
				ParameterData parameterData = data.GetParameterAt(i);
				ParameterViewModel parameter = parameterController.CreateParameter();
				parameter.Key = parameterData.Key;
				parameter.Value = parameterData.Value;
				candidateBonus.Parameters.Add(parameter);
			}
			return candidateBonus;
		}

	}

}
