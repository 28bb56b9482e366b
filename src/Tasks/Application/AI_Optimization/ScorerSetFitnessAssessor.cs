using Common.Logger;
using MultiFrameGeneticAlgorithm;
using UnityEngine;

namespace Game
{
	/// <summary>
	/// Base class for scorer set fitness assessors.
	/// </summary>
	internal abstract class ScorerSetFitnessAssessor : FitnessAssessor
	{
		/// <summary>
		/// When false, games run without pushing the two scorer sets to the AI.
		/// </summary>
		private static readonly BoolGameVariable ASSESSMENT_ENABLED = new BoolGameVariable("AiOptimizationAssessmentEnabled");

		/// <summary>
		/// Called when a game ends. The assessed individual plays as candidate 2, so
		/// implementations score player 2.
		/// </summary>
		public abstract void GameFinished(int player1Votes, int player2Votes, int totalVoters);

		private Individual fittest;

		private Individual currentIndividual;

		private bool singleAssessmentDone = false;

		private bool finished = false;

		private readonly ModelCenterViewModel modelCenter;

		/// <summary>
		/// Constructor.
		/// </summary>
		public ScorerSetFitnessAssessor(ModelCenterViewModel modelCenter)
		{
			this.modelCenter = modelCenter;
		}

		/// <summary>
		/// Modelcenter
		/// </summary>
		protected ModelCenterViewModel ModelCenter
		{
			get
			{
				return modelCenter;
			}
		}

		/// <summary>
		/// Checks whether the single assessment has been done.
		/// </summary>
		public bool IsDone
		{
			get
			{
				return singleAssessmentDone;
			}
		}

		/// <summary>
		/// Gets or sets the fittest individual.
		/// </summary>
		public virtual Individual FittestIndividual
		{
			get
			{
				return fittest;
			}

			set
			{
				fittest = value;
			}
		}

		protected Individual CurrentIndividual
		{
			get
			{
				return currentIndividual;
			}

			set
			{
				currentIndividual = value;
			}
		}

		/// <summary>
		/// Assesses an individual.
		/// </summary>
		public void Assess(Individual individual)
		{
			Debug.Log("Starting assessment for: " + individual.Name);
			currentIndividual = individual;

			// Must be set before assessing; its genome plays as Scorer1.
			Assertion.AssertNotNull(FittestIndividual);

			// Cleared here and set again by MarkSingleAssessmentDone once the game's result is in.
			singleAssessmentDone = false;

			if (ASSESSMENT_ENABLED.Value)
			{
				Common.Signal.Signal updateSignal = GameSignals.UPDATE_AI_SCORERS;
				updateSignal.ClearParameters();
				updateSignal.AddParameter("Scorer1", fittest.Genome);
				updateSignal.AddParameter("Scorer2", currentIndividual.Genome);
				updateSignal.Dispatch();
			}

			// Dispatched after the scorer update so the new game starts with both scorer sets in
			// place.
			GameSignals.RESET_GAME.Dispatch();

			QuickLogger.Instance.Clear();
		}

		/// <summary>
		/// Checks whether an individual is the best one.
		/// </summary>
		public bool IsBest(Individual individual)
		{
			// Ignores the individual: true for any individual once MarkAsFinished has been called.
			return finished;
		}

		/// <summary>
		/// Receives the assessed population, so that it can lookup the fittest.
		/// </summary>
		public virtual void CheckAssessedPopulation(Population population)
		{
			Individual lastFittest = fittest;
			// Starts from the current fittest, so a newcomer must strictly beat it; ties keep the
			// old one.
			Individual newFittest  = fittest;
			for (int i = 0; i < population.Count; ++i)
			{
				Individual currentIndividual = population.GetAt(i);

				if (currentIndividual.Fitness > newFittest.Fitness)
				{
					newFittest = currentIndividual;
				}
			}

			// Only a change is logged; the controller writes the logged individual to XML.
			if (lastFittest != newFittest)
			{
				fittest = newFittest;

				Common.Signal.Signal signal = GameSignals.LOG_INDIVIDUAL;
				signal.ClearParameters();
				signal.AddParameter("Individual", fittest);
				signal.Dispatch();
			}

			// Always dispatched, and only after the fittest is updated, so listeners see the new
			// fittest.
			GameSignals.GENERATION_ASSESSED.Dispatch();
		}


		/// <summary>
		/// Marks that the single assessment is done.
		/// </summary>
		public void MarkSingleAssessmentDone()
		{
			singleAssessmentDone = true;
		}

		/// <summary>
		/// Marks the assessment as finished.
		/// </summary>
		public void MarkAsFinished()
		{
			finished = true;
		}
	}
}
