/*
 * Fixed set of staff animation clip ids in the form of a typed enumeration. The constructor is
 * private, so the ten static instances are the only values, and code can compare clips by
 * reference and read ClipId for the clip's name.
 */
namespace Game
{
    public class StaffAnimClip
    {
        private readonly string clipId;

        public string ClipId
        {
            get
            {
                return this.clipId;
            }
        }

        public static readonly StaffAnimClip IDLE = new StaffAnimClip("Idle");
        public static readonly StaffAnimClip MOVE = new StaffAnimClip("Move");
        public static readonly StaffAnimClip RALLY = new StaffAnimClip("Rally");
        public static readonly StaffAnimClip CAMPAIGN = new StaffAnimClip("Campaign");
        public static readonly StaffAnimClip BRIBE = new StaffAnimClip("Bribe");
        public static readonly StaffAnimClip THREATEN = new StaffAnimClip("Threaten");
        public static readonly StaffAnimClip UNSELECTED = new StaffAnimClip("Unselected");
        public static readonly StaffAnimClip BLOCKADE = new StaffAnimClip("Blockade");
        public static readonly StaffAnimClip REPORT = new StaffAnimClip("Report");
        public static readonly StaffAnimClip ACTION = new StaffAnimClip("Action");

        /// <summary>
        /// Private, so no clip can be created outside the static instances above.
        /// </summary>
        private StaffAnimClip(string clipId)
        {
            this.clipId = clipId;
        }
    }
}
