/*
 * Tallies one named action: the count starts at zero and only rises, by one per Increment.
 */
namespace Game
{
	class ActionCountEntry
	{
		private readonly string action;
		private int count;

		public ActionCountEntry(string action)
		{
			this.action = action;
			this.count = 0;
		}

		public string Action
		{
			get { return action; }
		}

		public int Count
		{
			get { return count; }
		}

		public void Increment()
		{
			++count;
		}
	}
}
