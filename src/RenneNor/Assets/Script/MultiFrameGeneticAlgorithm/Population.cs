/*
 * Ordered list of individuals backed by a SimpleList. GetAt reads by position, which is how the
 * process walks each generation.
 */
using Common.Utils;

namespace MultiFrameGeneticAlgorithm
{
    public class Population
    {
	    private SimpleList<Individual> list = new SimpleList<Individual>();

	    public Population()
	    {
	    }

	    public void Clear()
	    {
		    list.Clear();
	    }

	    public void Add( Individual individual )
	    {
		    list.Add( individual );
	    }

	    public void Remove( Individual individual )
	    {
		    list.Remove( individual );
	    }

	    public int Count
	    {
		    get { return list.Count; }
	    }

	    public Individual GetAt( int index )
	    {
		    return list[ index ];
	    }
    }
}
