/*
 * Serializable set of seven per-district issue scores: employment, environment, law and order,
 * public works, education, health and religion. They are set in the inspector and exposed
 * read-only.
 */
using UnityEngine;

using Common.Xml;

namespace Game
{
    /// <summary>
    /// Has no setters or parsing, so its values come only from serialized data.
    /// </summary>
    [System.Serializable]
    public class DistrictIssuesData
    {
        [SerializeField] private int employment;
        [SerializeField] private int environment;
        [SerializeField] private int lawOrder;
        [SerializeField] private int publicWorks;
        [SerializeField] private int education;
        [SerializeField] private int health;
        [SerializeField] private int religion;

        public int Employment { get { return this.employment; } }
        public int Environment { get { return this.environment; } }
        public int LawOrder { get { return this.lawOrder; } }
        public int PublicWorks { get { return this.publicWorks; } }
        public int Education { get { return this.education; } }
        public int Health { get { return this.health; } }
        public int Religion { get { return this.religion; } }
    }
}
