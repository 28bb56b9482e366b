/*
 * Immutable pair of a concern name and its integer value. DistrictData.AddConcern creates one per
 * call.
 */
namespace Game
{
    public class ConcernData
    {
        private readonly string name;
        private readonly int value;

        public ConcernData(string name, int value)
        {
            this.name = name;
            this.value = value;
        }

        public string Name
        {
            get
            {
                return name;
            }
        }

        public int Value
        {
            get
            {
                return value;
            }
        }
    }
}
