/*
 * Serializable data holders that the Unity inspector fills for candidates, their staff and their
 * issues, plus CandidateBonusData, which is built from a "CandidateBonus" XML node. Parse reads
 * the required id and type attributes and the optional displayTextId and matchId, then turns each
 * "Parameter" child into a key/value ParameterData. The typed getters look these parameters up by
 * key later. The other classes are read-only wrappers over their serialized fields.
 */
using System.Collections.Generic;
using Common;
using UnityEngine;
using Common.Xml;

namespace Game
{
    // Designer-facing candidate data container
    [System.Serializable]
    public class CandidateData
    {
        [SerializeField] private string characterId;
        [SerializeField] private string name;
        [SerializeField] private string startingDistrict;
        [SerializeField, Tooltip("This is the key that corresponds to player's PlayerType in GameVariables.xml")]
        private string playerTypeKey;
        /// <summary>
        /// Candidate's starting issues; each entry pairs an issue name with its value.
        /// </summary>
        [SerializeField] private IssueData[] issues;
        /// <summary>
        /// Staff the candidate starts with, including each member's type, loyalty and district.
        /// </summary>
        [SerializeField] private StaffData[] staffList;

        [SerializeField, Tooltip("Currently not used for now. See GameVariable with key \"StartingFunds\"")]
        private int startingMoney = 10000;
        [SerializeField] private string uniqueAction = "Settle";  // UniqueActionData to use for this candidate. The UniqueActionData instance has a key lookup that should be assigned to this key, or be null to use the default UniqueActionData.

        public string Name { get { return name; } }
        public StaffData[] StaffList { get { return staffList; } }
        public string StartingDistrict { get { return startingDistrict; } }
        public int StartingMoney { get { return startingMoney; } }
        public IssueData[] Issues { get { return issues; } }
        public string PlayerTypeKey { get { return playerTypeKey; } }
        public string CharacterId { get { return characterId; } }
        public string UniqueAction { get { return uniqueAction; } }
    }

    [System.Serializable]
    public class StaffData
    {
        [SerializeField] private string name;
        [SerializeField] private string characterAvatar;
        [SerializeField] private StaffType type;
        [SerializeField] private int loyalty;               // declare start staffs initial loyalty on designer side.
        [SerializeField] private string currentDistrict;    // declare start staffs location on designer side.

        public string Name { get { return name; } }
        public string CharacterAvatar { get { return characterAvatar; } }
        public StaffType Type { get { return type; } }
        public int Loyalty { get { return loyalty; } }
        public string CurrentDistrict { get { return currentDistrict; } }
    }

    [System.Serializable]
    public class IssueData
    {
        [SerializeField]
        private string name;
        [SerializeField]
        private int value;          // VP 

        public string Name { get { return name; } }
        public int Value { get { return value; } }
    }

    /// <summary>
    /// Plain string key/value pair; Key and Value come from SerializedKeyValue and are set by the
    /// two-argument constructor.
    /// </summary>
    [System.Serializable]
    public class ParameterData : SerializedKeyValue<string, string>
    {
        public ParameterData()
        {

        }

        public ParameterData(string key, string value)
        {
            this.Key = key;
            this.Value = value;
        }
    }

    [System.Serializable]
    public class CandidateBonusData
    {
        /// <summary>
        /// XML tag and attribute names that Parse and ParseParameter match against.
        /// </summary>
        private const string CANDIDATE_BONUS = "CandidateBonus";
        private const string PARAMETER = "Parameter";

        private const string ID = "id";
        private const string TYPE = "type";
        private const string DISPLAY_TEXT_ID = "displayTextId";
        private const string MATCH_ID = "matchId";

        private const string KEY = "key";
        private const string VALUE = "value";

        [SerializeField] private string id;
        [SerializeField] private string type;
        [SerializeField] private string displayTextId;
        [SerializeField] private string matchId;

        /// <summary>
        /// Ordered list of bonus parameters, kept in document order. Duplicate keys are allowed,
        /// but GetParameter only ever returns the first one.
        /// </summary>
        [SerializeField]
        private List<ParameterData> parameters;

        /// <summary>
        /// Leaves parameters unassigned; only the two-argument constructor creates the list that
        /// AddParameter and the lookups use.
        /// </summary>
        public CandidateBonusData()
        {

        }

        public CandidateBonusData(string id, string type)
        {
            this.id = id;
            this.type = type;
            this.parameters = new List<ParameterData>();
        }

        public string Id { get { return id; } }
        public string Type { get { return type; } }
        public void AddParameter(ParameterData parameter)
        {
            this.parameters.Add(parameter);
        }

        public int ParameterCount { get { return this.parameters.Count; } }
        public string DisplayTextId { get { return displayTextId; } set { displayTextId = value; } }
        public string MatchId { get { return matchId; } set { matchId = value; } }

        public ParameterData GetParameterAt(int index)
        {
            return parameters[index];
        }

        /// <summary>
        /// Linear scan with a case-sensitive string Equals. Returns the first matching value, or
        /// null when no key matches.
        /// </summary>
        public string GetParameter(string key)
        {
            for (int i = 0; i < parameters.Count; i++)
            {
                ParameterData data = parameters[i];
                if (data.Key.Equals(key))
                {
                    return data.Value;
                }
            }
            return null;
        }

        /// <summary>
        /// An empty value is treated the same as a missing key. Parsing uses the invariant culture,
        /// so "1.5" reads as 1.5 on any system locale.
        /// </summary>
        public float GetParameterAsFloat(string key)
        {
            string value = GetParameter(key);
            if (!string.IsNullOrEmpty(value))
            {
                return float.Parse(value, System.Globalization.CultureInfo.InvariantCulture);
            }
            // If the assertion does not stop execution, callers receive NaN instead of a number.
            Assertion.Assert(false, string.Format("Can't find parameter with key \"{0}\".", key));
            return float.NaN;
        }

        public int GetParameterAsInt(string key)
        {
            string value = GetParameter(key);
            if (!string.IsNullOrEmpty(value))
            {
                return int.Parse(value);
            }
            // If execution continues past the assertion, a missing or empty parameter reads as 0.
            Assertion.Assert(false, string.Format("Can't find parameter with key \"{0}\".", key));
            return 0;
        }

        /// <summary>
        /// Expects a node whose tag is "CandidateBonus". Example: &lt;CandidateBonus id="a"
        /// type="b"&gt;&lt;Parameter key="k" value="2"/&gt;&lt;/CandidateBonus&gt; yields a bonus
        /// with one parameter, and GetParameterAsInt("k") returns 2.
        /// </summary>
        public static CandidateBonusData Parse(SimpleXmlNode node)
        {
            Assertion.Assert(CANDIDATE_BONUS.Equals(node.TagName));

            string id = node.GetAttribute(ID);
            string type = node.GetAttribute(TYPE);

            // Optional attributes are read only when present; otherwise the field stays null.
            string displayTextId = null;
            if (node.HasAttribute(DISPLAY_TEXT_ID))
            {
                displayTextId = node.GetAttribute(DISPLAY_TEXT_ID);
            }
            string matchId = null;
            if (node.HasAttribute(MATCH_ID))
            {
                matchId = node.GetAttribute(MATCH_ID);
            }

            CandidateBonusData data = new CandidateBonusData(id, type);
            data.DisplayTextId = displayTextId;
            data.MatchId = matchId;

            // Children with any tag other than "Parameter" are ignored.
            for (int i = 0; i < node.Children.Count; i++)
            {
                SimpleXmlNode child = node.Children[i];
                if (PARAMETER.Equals(child.TagName))
                {
                    ParseParameter(data, child);
                }
            }

            return data;
        }

        /// <summary>
        /// Reads both the key and value attributes without checking that they exist, then appends
        /// the pair to the bonus.
        /// </summary>
        private static void ParseParameter(CandidateBonusData bonus, SimpleXmlNode node)
        {
            string key = node.GetAttribute(KEY);
            string value = node.GetAttribute(VALUE);
            ParameterData parameter = new ParameterData(key, value);

            bonus.AddParameter(parameter);
        }
    }
}
