/*
 * Runs a genetic algorithm spread across frames, driven by a state machine that Update advances.
 * Begin leaves Idle and a first population is created. Each individual is then assessed in turn,
 * possibly over several frames. When all have been assessed, a new generation is bred and
 * assessment starts again. The run ends only when the assessor reports the current individual as
 * best.
 */
using UnityEngine;

using Common.Utils;
using Common.Fsm;

namespace MultiFrameGeneticAlgorithm
{
    public class MultiFrameGeneticAlgorithmProcess : MonoBehaviour
    {
	    /// <summary>
	    /// Size of the first generation; later generations hold 2 * (populationSize &gt;&gt; 1), so
	    /// 51 becomes 50.
	    /// </summary>
	    [SerializeField]
	    private int populationSize = 50;

	    /// <summary>
	    /// Breed compares this with Random.value for each pair, so 0.5 crosses about half the
	    /// pairs.
	    /// </summary>
	    [SerializeField]
	    private float crossoverProbability = 0.5f;

	    /// <summary>
	    /// Copied from the FSM state name every Update so the current state can be watched in the
	    /// inspector.
	    /// </summary>
	    [SerializeField]
	    private string currentState;

	    /// <summary>
	    /// All five collaborators must be assigned through the properties before Begin, which
	    /// asserts each one is non-null.
	    /// </summary>
	    private IndividualCreator individualCreator;
	    private FitnessAssessor assessor;
	    private Selector selector;
	    private Mutator mutator;
	    private CrossoverProcessor crossoverProcessor;

	    private Population mainPopulation = new Population();
	    /// <summary>
	    /// Breed fills this buffer and then swaps it with mainPopulation, so the same two
	    /// Population objects are reused.
	    /// </summary>
	    private Population newPopulation = new Population();

	    private Fsm fsm = new Fsm( "MultiFrameGeneticAlgorithmProcess" );

	    private const string IDLE = "Idle";
	    private const string BEGIN = "Begin";
	    private const string FINISHED = "Finished";
	    private const string YES = "Yes";
	    private const string NO = "No";
	    private const string FOUND_BEST = "FoundBest";

	    /// <summary>
	    /// Index of the individual being assessed. It is -1 before the first one, which is why
	    /// HasMoreIndividuals tests index + 1.
	    /// </summary>
	    private int individualIndex;

	    public MultiFrameGeneticAlgorithmProcess()
	    {
	    }

	    private void Awake()
	    {
		    PrepareFsm();
	    }

	    private void PrepareFsm()
	    {
		    FsmState idle = fsm.AddState( IDLE );
		    FsmState preparePopulationState = fsm.AddState( "PreparePopulation" );
		    FsmState resetFitnessAssessment = fsm.AddState( "ResetFitnessAssessment" );
		    FsmState hasMoreIndividuals = fsm.AddState( "HasMoreIndividuals" );
		    FsmState assessFitnessUpdate = fsm.AddState( "AssessFitness" );
		    FsmState breedState = fsm.AddState( "Breed" );
		    // Done has no outgoing transitions, so reaching it stops the loop.
		    FsmState doneState = fsm.AddState( "Done" );

		    preparePopulationState.AddAction( new FsmDelegateAction( preparePopulationState, PreparePopulation ) );

		    resetFitnessAssessment.AddAction(
			    new FsmDelegateAction(
				    resetFitnessAssessment,
				    delegate( FsmState owner )
				    {
					    individualIndex = -1;
					    owner.SendEvent( FINISHED );
				    }
			    )
		    );

		    hasMoreIndividuals.AddAction(
			    new FsmDelegateAction(
				    hasMoreIndividuals,
				    delegate( FsmState owner )
				    {
					    if( individualIndex + 1 < mainPopulation.Count )
					    {
						    owner.SendEvent( YES );
					    }
					    else
					    {
						    owner.SendEvent( NO );
					    }
				    }
			    )
		    );

		    // Entering the state advances the index and starts assessment. The second delegate
		    // sends no event until the assessor is done, so the state holds until then.
		    assessFitnessUpdate.AddAction(
			    new FsmDelegateAction(
				    assessFitnessUpdate,
				    delegate( FsmState owner )
				    {
					    individualIndex++;
					    assessor.Assess( CurrentIndividual );
				    },
				    AssessFitnessUpdate,
				    null
			    )
		    );

		    breedState.AddAction( new FsmDelegateAction( breedState, Breed ) );

		    idle.AddTransition( BEGIN, preparePopulationState );

		    preparePopulationState.AddTransition( FINISHED, resetFitnessAssessment );

		    resetFitnessAssessment.AddTransition( FINISHED, hasMoreIndividuals );

		    hasMoreIndividuals.AddTransition( YES, assessFitnessUpdate );
		    hasMoreIndividuals.AddTransition( NO, breedState );

		    assessFitnessUpdate.AddTransition( FINISHED, hasMoreIndividuals );
		    assessFitnessUpdate.AddTransition( FOUND_BEST, doneState );

		    breedState.AddTransition( FINISHED, resetFitnessAssessment );

		    fsm.Start( IDLE );
	    }

	    private void Update()
	    {
		    fsm.Update();

		    currentState = fsm.GetCurrentState().GetName();
	    }

	    private void PreparePopulation( FsmState owner )
	    {
		    mainPopulation.Clear();

		    for( int i = 0; i < populationSize; ++i )
		    {
			    mainPopulation.Add( individualCreator.Create() );
		    }

		    owner.SendEvent( FINISHED );
	    }

	    private void AssessFitnessUpdate( FsmState owner )
	    {
		    if( assessor.IsDone )
		    {
			    // Reaching an individual the assessor judges best ends the search; otherwise the
			    // next individual is checked.
			    if( assessor.IsBest( CurrentIndividual ) )
			    {
				    owner.SendEvent( FOUND_BEST );
			    }
			    else
			    {
				    owner.SendEvent( FINISHED );
			    }
		    }
	    }

	    private Individual CurrentIndividual
	    {
		    get { return mainPopulation.GetAt( individualIndex ); }
	    }

	    private void Breed( FsmState owner )
	    {
		    // The selector is prepared from the fully assessed generation before any Select call.
		    assessor.CheckAssessedPopulation( mainPopulation );
		    newPopulation.Clear();
		    selector.Prepare( mainPopulation );

		    // Each pass adds two children, so 50 gives 25 pairs and 50 children.
		    int size = populationSize >> 1;

		    for( int i = 0; i < size; ++i )
		    {
			    // Parents are cloned, so mutation and crossover change only the copies, and the
			    // same parent may be picked twice.
			    Individual indiv1 = individualCreator.Clone( selector.Select( mainPopulation ) );
			    Individual indiv2 = individualCreator.Clone( selector.Select( mainPopulation ) );

			    mutator.Mutate( indiv1 );
			    mutator.Mutate( indiv2 );

			    if( Common.Comparison.TolerantLesserThanOrEquals( Random.value, crossoverProbability ) )
			    {
				    Assertion.Assert( indiv1 != indiv2 );
                    crossoverProcessor.Crossover( indiv1, indiv2 );
			    }

                newPopulation.Add( indiv1 );
                newPopulation.Add( indiv2 );
		    }

		    // The old generation becomes the spare buffer and is cleared at the next Breed.
		    Population temp = mainPopulation;
		    mainPopulation = newPopulation;
		    newPopulation = temp;

		    owner.SendEvent( FINISHED );
	    }

	    public void Begin()
	    {
		    Assertion.AssertNotNull( individualCreator );
		    Assertion.AssertNotNull( assessor );
		    Assertion.AssertNotNull( selector );
		    Assertion.AssertNotNull( mutator );
		    Assertion.AssertNotNull( crossoverProcessor );

		    fsm.SendEvent( BEGIN );
	    }

	    #region Properties
	    public IndividualCreator IndividualCreator
	    {
		    get { return individualCreator; }
		    set { individualCreator = value; }
	    }

	    public FitnessAssessor Assessor
	    {
		    get { return assessor; }
		    set { assessor = value; }
	    }

	    public Selector Selector
	    {
		    get { return selector; }
		    set { selector = value; }
	    }

	    public Mutator Mutator
	    {
		    get { return mutator; }
		    set { mutator = value; }
	    }

	    public CrossoverProcessor CrossoverProcessor
	    {
		    get { return crossoverProcessor; }
		    set { crossoverProcessor = value; }
	    }
	    #endregion
    }
}
