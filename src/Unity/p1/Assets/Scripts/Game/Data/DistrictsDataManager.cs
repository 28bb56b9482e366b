/*
 * Loads district sets from XML files under the streaming assets folder and serves them to the rest
 * of the game through query resolvers. Awake registers the resolvers and a listener, and Start
 * parses every configured file into DistrictSetData holding DistrictData objects. Each district
 * carries concerns, reputations, neighbor ids, patrons with relationships, and candidate bonuses,
 * plus static data fetched by query. When candidates are initialized, LoadViewModels replays the
 * parsed data as signals: a reset, one create per district, a population distribution per set, and
 * finally a loaded notice.
 */
using System.IO;
using Common.Xml;
using Common.Query;
using UnityEngine;
using Common;

namespace Game {
	public class DistrictsDataManager : MonoBehaviour {
		[SerializeField]
		private string[] districtSetXmlPaths;

		/// <summary>
		/// Capitalised values are XML element tag names and lowercase values are attribute names,
		/// matched case-sensitively with string.Equals.
		/// </summary>
		private const string DISTRICT_SET = "DistrictSet";
		private const string DISTRICT = "District";
		private const string CONCERN = "Concern";
		private const string REPUTATION = "Reputation";
		private const string NEIGHBOR = "Neighbor";
		private const string PATRON = "Patron";
		private const string CANDIDATE_BONUS = "CandidateBonus";
		private const string ID = "id";
		private const string DISPLAY_NAME = "displayName";
		private const string POPULATION = "population";
		private const string POPULATION_WEIGHT = "populationWeight";
		private const string UNLOCKED_WITH_ACHIEVEMENT = "unlockedWithAchievement";
		private const string ACHIEVEMENT_NAME = "achievementName";
		private const string NAME = "name";
		private const string VALUE = "value";
		private const string RELATIONSHIP = "Relationship";
		private const string AVATAR = "avatar";
		private const string TYPE = "type";
		
		/// <summary>
		/// Parsed sets are keyed by their id attribute and are also reachable by position through
		/// GetAt.
		/// </summary>
		private ListDictionary<string, DistrictSetData> districtSetContainer;

		void Awake() {
			Assertion.Assert(districtSetXmlPaths.Length > 0);
			
			districtSetContainer = new ListDictionary<string, DistrictSetData>();

			// Callers must pass both DistrictSetId and DistrictId; the set is found first, then
			// the district within it.
			QuerySystem.RegisterResolver("GetDistrictData", delegate(IQueryRequest request, IMutableQueryResult result) {
				string districtSetId = (string) request.GetParameter("DistrictSetId");
				string districtId = (string) request.GetParameter("DistrictId");
				DistrictSetData setData = districtSetContainer.GetWithKey(districtSetId);
				result.Set(setData.Get(districtId));
			});

			QuerySystem.RegisterResolver("GetDistrictSetDataAtIndex", delegate(IQueryRequest request, IMutableQueryResult result) {
				int index = (int) request.GetParameter("Index");
				result.Set(districtSetContainer.GetAt(index));
			});
			
			QuerySystem.RegisterResolver("GetDistrictSetDataById", delegate(IQueryRequest request, IMutableQueryResult result) {
				string id = request.GetParameter("Id") as string;
				result.Set(districtSetContainer.GetWithKey(id));
			});
			
			QuerySystem.RegisterResolver("GetRandomDistrictSetData", delegate(IQueryRequest request, IMutableQueryResult result) {
				// The int overload of Random.Range excludes the upper bound, so with 3 sets the
				// index is 0, 1 or 2.
				int index = UnityEngine.Random.Range(0, districtSetContainer.Count);
				result.Set(districtSetContainer.GetAt(index));
			});
			
			// LoadViewModels reads districtSetContainer, so it relies on Start having already
			// parsed the files when this signal fires.
			GameSignals.CANDIDATES_INITIALIZED.AddListener(LoadViewModels);
		}

		void Start() {
			// Parsing here rather than in Awake means every component's Awake has run, so the
			// GetDistrictStaticData resolver queried by ParseDistrict can be registered in another
			// component's Awake.
			Parse();
		}

		void OnDestroy() {
			// Removes the same four resolver names that Awake registered, and detaches the
			// listener so a destroyed manager is not called.
			QuerySystem.RemoveResolver("GetDistrictData");
			QuerySystem.RemoveResolver("GetDistrictSetDataAtIndex");
			QuerySystem.RemoveResolver("GetDistrictSetDataById");
			QuerySystem.RemoveResolver("GetRandomDistrictSetData");
			
			GameSignals.CANDIDATES_INITIALIZED.RemoveListener(LoadViewModels);
		}
		
		private void Parse() {
			for (int i = 0; i < districtSetXmlPaths.Length; i++) {
				Parse(districtSetXmlPaths[i]);
			}
		}
		
		private void Parse(string districtsDataXmlPath) {
			// For a configured path "Districts/A.xml" this reads streamingAssetsPath +
			// "/Districts/A.xml"; File.ReadAllText throws if the file is absent.
			string xmlPath = Application.streamingAssetsPath + '/' + districtsDataXmlPath;
			string content = File.ReadAllText(xmlPath);

			SimpleXmlReader reader = new SimpleXmlReader();
			// Only the first DistrictSet element under the document root is read, so each file
			// contributes exactly one set.
			SimpleXmlNode districtSetNode = reader.Read(content).FindFirstNodeInChildren(DISTRICT_SET);
			
			string id = districtSetNode.GetAttribute(ID);
			string displayName = districtSetNode.GetAttribute(DISPLAY_NAME);
			int population = districtSetNode.GetAttributeAsInt(POPULATION);
			bool unlockedWithAchievement = districtSetNode.GetAttributeAsBool(UNLOCKED_WITH_ACHIEVEMENT);
			string achievementName = districtSetNode.GetAttribute(ACHIEVEMENT_NAME);
			
			DistrictSetData districtSetData = new DistrictSetData(id, displayName, population, unlockedWithAchievement, achievementName);

			int childrenCount = districtSetNode.Children.Count;
			for (int i = 0; i < childrenCount; i++) {
				SimpleXmlNode child = districtSetNode.Children[i];
				// Children with other tags are skipped at this level.
				if (DISTRICT.Equals(child.TagName)) {
					DistrictData district = ParseDistrict(child);
					districtSetData.Add(district);
				}
			}
			
			// The set is added only after all its districts are attached, under the id read from
			// the file.
			districtSetContainer.Add(districtSetData.Id, districtSetData);
		}

		private DistrictData ParseDistrict(SimpleXmlNode node) {
			string id = node.GetAttribute(ID);
			string displayName = node.GetAttribute(DISPLAY_NAME);
			// Static data is resolved synchronously per district id while parsing, through a
			// resolver outside this class.
			IQueryRequest request = QuerySystem.Start("GetDistrictStaticData");
			request.AddParameter("DistrictId", id);
			DistrictStaticData staticData = QuerySystem.Complete<DistrictStaticData>(request);
			
			DistrictData districtData = new DistrictData(id, displayName, staticData);
			districtData.PopulationWeight = node.GetAttributeAsInt(POPULATION_WEIGHT);
			
			int childrenCount = node.Children.Count;
			for (int i = 0; i < childrenCount; i++) {
				SimpleXmlNode child = node.Children[i];
				// Each tag is tested independently and unknown tags are ignored; repeated tags,
				// such as several Neighbor elements, each add one entry in document order.
				if (CONCERN.Equals(child.TagName)) {
					ParseConcern(districtData, child);
				}
				if (REPUTATION.Equals(child.TagName)) {
					ParseReputation(districtData, child);
				}
				if (NEIGHBOR.Equals(child.TagName)) {
					string neighborId = child.GetAttribute(ID);
					districtData.AddNeighbor(neighborId);
				}
				if (PATRON.Equals(child.TagName)) {
					ParsePatron(districtData, child);
				}
				if (CANDIDATE_BONUS.Equals(child.TagName)) {
					ParseCandidateBonus(districtData, child);
				}
			}
			
			return districtData;
		}

		private void ParseConcern(DistrictData district, SimpleXmlNode node) {
			string name = node.GetAttribute(NAME);
			int value = node.GetAttributeAsInt(VALUE);
			district.AddConcern(name, value);
		}
		
		private void ParseReputation(DistrictData district, SimpleXmlNode node) {
			int value = node.GetAttributeAsInt(VALUE);
			district.AddReputation(new ReputationData(value));
		}
		
		private void ParsePatron(DistrictData district, SimpleXmlNode node) {
			string name = node.GetAttribute(NAME);
			string avatar = node.GetAttribute(AVATAR);
			// The type attribute string is mapped to a PatronType by PatronData.Convert.
			PatronType type = PatronData.Convert(node.GetAttribute(TYPE));
			
			PatronData patronData = new PatronData(name, avatar, type);
			
			int childrenCount = node.Children.Count;
			for (int i = 0; i < childrenCount; i++) {
				SimpleXmlNode child = node.Children[i];
				// Relationship values are added in document order; other child tags of a Patron
				// are ignored.
				if (RELATIONSHIP.Equals(child.TagName)) {
					ParseRelationship(patronData, child);
				}
			}
			
			district.AddPatron(patronData);
		}
		
		private void ParseRelationship(PatronData patron, SimpleXmlNode node) {
			int value = node.GetAttributeAsInt(VALUE);
			patron.AddRelationship(value);
		}

		private void ParseCandidateBonus(DistrictData district, SimpleXmlNode node) {
			district.AddBonus(CandidateBonusData.Parse(node));
		}

		private void LoadViewModels(Common.Signal.ISignalParameters parameters) {
			// Signal order matters: reset first, then all districts of a set are created before
			// that set's population is distributed, and DISTRICTS_LOADED is sent once after every
			// set.
			GameSignals.RESET_DISTRICTS.Dispatch();
			
			for (int i = 0; i < districtSetContainer.Count; i++) {
				DistrictSetData districtSetData = districtSetContainer.GetAt(i);
				for (int index = 0; index < districtSetData.Count; index++) {
					DistrictData districtData = districtSetData.GetAt(index);
					
					// The signal object is shared, so its parameters are cleared before each
					// dispatch to keep the previous district's ids from carrying over.
					Common.Signal.Signal signal = GameSignals.CREATE_DISTRICT;
					signal.ClearParameters();
					signal.AddParameter("DistrictSetId", districtSetData.Id);
					signal.AddParameter("DistrictId", districtData.Id);
					signal.Dispatch();
				}
				
				// Runs once per set, after every district of that set has had its CREATE_DISTRICT
				// signal.
				DistributePopulation(districtSetData.Id);
			}
			
			GameSignals.DISTRICTS_LOADED.Dispatch();
		}

		private static void DistributePopulation(string districtSetId) {
			Common.Signal.Signal signal = GameSignals.DISTRIBUTE_POPULATION;
			signal.ClearParameters();
			signal.AddParameter("DistrictSetId", districtSetId);
			signal.Dispatch();
		}
	}
}
