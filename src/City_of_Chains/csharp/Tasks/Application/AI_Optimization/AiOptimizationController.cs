/*
 * Drives a genetic-algorithm run that tunes AI scorer sets by playing games. Awake wires a
 * roulette selector, the crossover, a mutator, a creator and a fully-owned-districts assessor into
 * the serialized process. Prepare then seeds the fittest known scorer set and starts the process.
 * Each game ends with an election-count signal whose vote totals go to the assessor, and the
 * assessment is marked done only after the threaded command queue drains. Signals from the
 * assessor log each new fittest individual to XML and count generations until maxGeneration ends
 * the run.
 */
using System.Collections;
using Common.Query;
using Common.Signal;
using Common.Utils;
using UnityEngine;

namespace Game
{
	internal class AiOptimizationController : MonoBehaviour
	{
		[SerializeField]
		private MultiFrameGeneticAlgorithm.MultiFrameGeneticAlgorithmProcess gaProcess;

		[SerializeField]
		private ModelCenterViewBase modelCenterView;

		[SerializeField]
		private string individualXmlDirectory;

		[SerializeField]
		private int maxGeneration = 20;

		[SerializeField]
		private int generation;

		private MultiFrameGeneticAlgorithm.Selector selector = new MultiFrameGeneticAlgorithm.FitnessRouletteSelector();

		private MultiFrameGeneticAlgorithm.Mutator mutator = new ScoringSetMutator();

		private ScorerSetCreator creator;

		private MultiFrameGeneticAlgorithm.CrossoverProcessor crossover = new ScorerSetCrossover();

		private ScorerSetFitnessAssessor assessor;

		private ScorerSetWriter writer;

		private const float BYTES_IN_MB = 1000 * 1000;

		private const float MB_IN_GB = 1000;

		private uint heapSize;

		private float heapSizeMb;

		private float heapSizeGb;

		private void Awake()
		{
			Assertion.AssertNotNull(gaProcess);
			Assertion.AssertNotNull(modelCenterView);
			Assertion.AssertNotEmpty(individualXmlDirectory);

			creator = new ScorerSetCreator(mutator);
			gaProcess.IndividualCreator = creator;
			gaProcess.Selector = selector;
			gaProcess.CrossoverProcessor = crossover;

			assessor = new MoreFullyOwnedFitnessAssessor(modelCenterView.ModelCenter);
			gaProcess.Assessor = assessor;

			mutator = new ScoringSetMutator();
			gaProcess.Mutator = mutator;

			writer = new ScorerSetWriter(individualXmlDirectory);

			// The signals are static, so OnDestroy must remove these same three handlers, or they
			// would keep calling into a destroyed component.
			GameSignals.AI_OPTIMIZATION_ELECTION_COUNT_DONE.AddListener(OnElectionEnded);
			GameSignals.LOG_INDIVIDUAL.AddListener(LogIndividual);
			GameSignals.GENERATION_ASSESSED.AddListener(OnGenerationAssessed);

			StartCoroutine(Prepare());
		}

		private void OnDestroy()
		{
			GameSignals.AI_OPTIMIZATION_ELECTION_COUNT_DONE.RemoveListener(OnElectionEnded);
			GameSignals.LOG_INDIVIDUAL.RemoveListener(LogIndividual);
			GameSignals.GENERATION_ASSESSED.RemoveListener(OnGenerationAssessed);
		}

		private void OnGUI()
		{
			GUI.color = Common.ColorUtils.RED;
			GUILayout.BeginVertical();

			GUILayout.Label("Generation: " + generation);

			if (assessor.FittestIndividual != null)
			{
				GUILayout.Label(string.Format("Fittest: {0} - {1}", assessor.FittestIndividual.Name, assessor.FittestIndividual.Fitness));
			}

			GUILayout.EndVertical();

			GUI.color = Common.ColorUtils.WHITE;
		}

		private IEnumerator Prepare()
		{
			// Waits one frame, so the fittest-scorer-set query runs after the Awake and Start
			// calls of the first frame.
			yield return null;

			ScorerSetData fittestScorer = QuerySystem.Query<ScorerSetData>("GetFittestScorerSet");
			MultiFrameGeneticAlgorithm.Individual fittest = new MultiFrameGeneticAlgorithm.Individual(fittestScorer.Id);
			fittest.Genome = fittestScorer;
			fittest.Fitness = fittestScorer.Fitness;
			// Both the creator and the assessor need the fittest individual before Begin, because
			// Create and Assess assert that it is set.
			creator.FittestIndividual = fittest;
			assessor.FittestIndividual = fittest;

			gaProcess.Begin();
		}

		private void OnElectionEnded(ISignalParameters parameters)
		{
			GameSignals.CLOSE_ELECTION_PANEL.Dispatch();

			int candidate1Votes = (int)parameters.GetParameter("Candidate1Votes");
			int candidate2Votes = (int)parameters.GetParameter("Candidate2Votes");
			int totalVoters = (int)parameters.GetParameter("TotalVoters");

			assessor.GameFinished(candidate1Votes, candidate2Votes, totalVoters);

			// The fitness is set by GameFinished above, but the single assessment is not marked
			// done here; the coroutine below does that later.
			StartCoroutine(MarkDoneAfterEmptyCommandQueue());
		}

		/// <summary>
		/// Yields every frame while the command queue still holds work, then yields one more frame,
		/// then forces a collection, so no queued command is still pending when IsDone turns true.
		/// </summary>
		private IEnumerator MarkDoneAfterEmptyCommandQueue()
		{
			while (Common.ThreadedCommandQueue.Instance.QueueCount > 0)
			{
				yield return null;
			}

			yield return null;

			System.GC.Collect();

			assessor.MarkSingleAssessmentDone();
		}

		private void LogIndividual(ISignalParameters parameters)
		{
			MultiFrameGeneticAlgorithm.Individual individual = parameters.GetParameter("Individual") as MultiFrameGeneticAlgorithm.Individual;

			writer.Write(individual.Genome as ScorerSetData);
		}

		private void OnGenerationAssessed(ISignalParameters parameters)
		{
			++generation;

			// IsBest returns the finished flag, so from this generation on it is true for every
			// individual.
			if (generation >= maxGeneration)
			{
				assessor.MarkAsFinished();
			}
		}
	}
}
