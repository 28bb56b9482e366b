/*
 * Loads the bonus sets from an XML file under StreamingAssets during Awake, then serves them
 * through three query resolvers. One resolver returns a set by name, one returns an entry by id
 * searched across all sets, and one returns a random entry from a named set. Parsing walks from
 * Bonuses to BonusSet, then Entry, then CandidateBonus elements, and stores each set under its
 * name attribute. The resolvers are registered only after parsing has finished and are removed
 * again in OnDestroy.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Common.Query;
using Common.Xml;

namespace Game
{
	internal class BonusesDataPool : MonoBehaviour
	{
		[Tooltip("Relative to StreamingAssets")]
		[SerializeField]
		private string bonusesXmlPath;

		/// <summary>
		/// Set name to set. A later BonusSet with the same name replaces the earlier one, because
		/// Parse assigns through the indexer.
		/// </summary>
		private Dictionary<string, BonusSetData> bonusSetMap;

		public const string TRAITS = "Traits";

		public const string FLAWS = "Flaws";

		private const string BONUS_SET = "BonusSet";
		private const string NAME = "name";
		private const string ENTRY = "Entry";
		private const string ID = "id";
		private const string DISPLAY_NAME = "displayName";
		private const string CANDIDATE_BONUS = "CandidateBonus";

		private void Awake()
		{
			Assertion.AssertNotEmpty(bonusesXmlPath);

			bonusSetMap = new Dictionary<string, BonusSetData>();
			// Parsing runs before any resolver is registered, so the queries never see a partly
			// filled map.
			Parse();

			// Query
			QuerySystem.RegisterResolver("GetBonusSet",
				(request, result) =>
				{
					string bonusSetName = (string)request.GetParameter("Name");
					// The indexer throws KeyNotFoundException for an unknown name instead of
					// returning null.
					result.Set(bonusSetMap[bonusSetName]);
				}
			);

			QuerySystem.RegisterResolver("GetBonusEntry",
				(request, result) =>
				{
					string bonusEntryId = request.GetParameter("Id") as string;
					result.Set(FindBonusEntry(bonusEntryId));
				}
			);

			QuerySystem.RegisterResolver("GetRandomBonusEntry",
				(request, result) =>
				{
					string bonusSetName = (string)request.GetParameter("Name");
					BonusSetData bonusSet = bonusSetMap[bonusSetName];
					// The integer Range excludes its maximum, so the index lies between 0 and
					// EntryCount - 1.
					int randomIndex = UnityEngine.Random.Range(0, bonusSet.EntryCount);
					result.Set(bonusSet.GetAt(randomIndex));
				}
			);
		}

		private void OnDestroy()
		{
			QuerySystem.RemoveResolver("GetBonusSet");
			QuerySystem.RemoveResolver("GetBonusEntry");
			QuerySystem.RemoveResolver("GetRandomBonusEntry");

		}

		private void Parse()
		{
			string path = Application.streamingAssetsPath + '/' + bonusesXmlPath;
			string xml = File.ReadAllText(path);
			var reader = new Common.Xml.SimpleXmlReader();
			// Only the direct children of the Bonuses node that are tagged BonusSet are parsed;
			// any other children are ignored.
			SimpleXmlNode collection = reader.Read(xml).FindFirstNodeInChildren("Bonuses");

			for(int x = 0; x < collection.Children.Count; x++)
			{
				SimpleXmlNode node = collection.Children[x];
				if(BONUS_SET.Equals(node.TagName))
				{
					BonusSetData bonusSet = ParseBonusSet(node);
					bonusSetMap[bonusSet.Name] = bonusSet;
				}
			}
		}

		private BonusSetData ParseBonusSet(SimpleXmlNode node)
		{
			string name = node.GetAttribute(NAME);
			var bonusSet = new BonusSetData(name);
			for(int x = 0; x < node.Children.Count; x++)
			{
				SimpleXmlNode childNode = node.Children[x];
				if(ENTRY.Equals(childNode.TagName))
				{
					BonusEntryData entry = ParseEntry(childNode);
					bonusSet.Add(entry);
				}
			}
			return bonusSet;
		}

		/// <summary>
		/// Only the first CandidateBonus child is used. An entry without one is still created, with
		/// a null bonus.
		/// </summary>
		private BonusEntryData ParseEntry(SimpleXmlNode node)
		{
			string id = node.GetAttribute(ID);
			string displayName = node.GetAttribute(DISPLAY_NAME);
			CandidateBonusData bonus = null;
			for(int x = 0; x < node.Children.Count; x++)
			{
				SimpleXmlNode childNode = node.Children[x];
				if(CANDIDATE_BONUS.Equals(childNode.TagName))
				{
					bonus = CandidateBonusData.Parse(childNode);
					break;
				}
			}
			return new BonusEntryData(id, displayName, bonus);
		}

		/// <summary>
		/// Sets are searched in dictionary order, which is unspecified. If an id appears in several
		/// sets, any one of them may win. A miss raises an assertion and then returns null.
		/// </summary>
		private BonusEntryData FindBonusEntry(string entryId)
		{
			foreach(KeyValuePair<string, BonusSetData> keyValuePair in bonusSetMap)
			{
				BonusSetData bonusSet = keyValuePair.Value;
				BonusEntryData bonusEntry = bonusSet.Find(entryId);
				if(bonusEntry != null)
				{
					return bonusEntry;
				}
			}
			Assertion.Assert(false, "Can't find BonusEntryData with ID: " + entryId);
			return null;
		}

	}
}
