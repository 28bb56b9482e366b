/*
 * Holds one candidate solution: a name fixed at construction, plus a genome, phenotype and fitness
 * that callers set freely. Genome and phenotype are untyped objects.
 */
namespace MultiFrameGeneticAlgorithm
{
    public class Individual
    {
	    private readonly string name;
	    private object genome;
	    private object phenotype;
	    private float fitness;

	    public Individual( string name )
	    {
		    this.name = name;
	    }

	    public object Genome
	    {
		    get { return genome; }
		    set { genome = value; }
	    }

	    public object Phenotype
	    {
		    get { return phenotype; }
		    set { phenotype = value; }
	    }

	    public float Fitness
	    {
		    get { return fitness; }
		    set { fitness = value; }
	    }

	    public string Name
	    {
		    get { return name; }
	    }
    }
}
