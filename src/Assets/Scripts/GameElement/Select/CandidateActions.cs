/*
 * Loads the list of candidate actions from an XML asset and lets a UI widget step through them.
 * CandidateActionsPool parses each Entry child of the CandidateActions node in Awake into a map
 * keyed by id, then serves that map through two named query resolvers. CandidateActionSelector
 * fetches the full list in Start and keeps an index into it. Each time the selection changes, it
 * refreshes its icon and localized description and dispatches CANDIDATE_ACTION_CHANGED with the
 * chosen id. The pool's resolver must be registered before the selector's Start issues its query.
 */
using UnityEngine;
using Common;
using Common.Query;
using Common.Xml;
using Common.Signal;

namespace Game
{
	/// <summary>
	/// One action exactly as read from the XML. The id keys the sprite lookup and the name search,
	/// and the description is used as a localization term suffix.
	/// </summary>
	public class CandidateActionEntry
	{
		private readonly string id;
		private readonly string displayLabel;
		private readonly string description;

		public CandidateActionEntry(string id, string displayLabel, string description)
		{
			this.id = id;
			this.displayLabel = displayLabel;
			this.description = description;
		}

		public string Id
		{
			get
			{
				return id;
			}
		}

		public string DisplayLabel
		{
			get
			{
				return displayLabel;
			}
		}

		public string Description
		{
			get
			{
				return description;
			}
		}
	}

	public class CandidateActionSelector : MonoBehaviour
	{
		[SerializeField]
		private UnityEngine.UI.Image actionIcon;

		[SerializeField]
		private UnityEngine.UI.Text descriptionLabel;

		/// <summary>
		/// Index into entries. Each Select method wraps or bounds it so it stays in the range 0 to
		/// Length - 1.
		/// </summary>
		private int selectedEntry;
		/// <summary>
		/// Null until Start fills it from the query result; UpdateDisplay checks for this.
		/// </summary>
		private CandidateActionEntry[] entries;

		private void Awake ()
		{
			Assertion.AssertNotNull (actionIcon);
			Assertion.AssertNotNull (descriptionLabel);
		}

		private void Start ()
		{
			// Initial one is show
			entries = QuerySystem.Query<CandidateActionEntry[]>("GetCandidateActionEntries");

			// SelectedEntry and every selection method index into this array, so an empty pool is
			// rejected here.
			Assertion.Assert (entries.Length > 0);
			selectedEntry = 0;
			UpdateDisplay ();
		}

		public void UpdateDisplay ()
		{
			// Can happen on first signal from SetupData before getting running first
			if (entries == null || entries.Length <= 0) return;

			// Update the current entry
			var current = SelectedEntry;
			// The sprite is looked up by action id, and the text by the entry's description under
			// the ActionDescriptions/ term prefix.
			actionIcon.sprite = SpritePool.ResolveSprite ("GetActionSprite", current.Id);
			descriptionLabel.text = I2.Loc.LocalizationManager.GetTermTranslation("ActionDescriptions/" + current.Description);

			// The signal object is shared, so old parameters are cleared before the new Action id
			// is added.
			var signal = GameSignals.CANDIDATE_ACTION_CHANGED;
			signal.ClearParameters ();
			signal.AddParameter ("Action", current.Id);
			signal.Dispatch ();
		}

		public CandidateActionEntry SelectedEntry
		{
			get
			{
				return entries[selectedEntry];
			}
		}

		public void SelectNextEntry ()
		{
			// Wraps forward: with 4 entries, index 3 becomes (3 + 1) % 4 = 0.
			selectedEntry = (selectedEntry + 1) % entries.Length;
			UpdateDisplay ();
		}

		public void SelectPreviousEntry ()
		{
			var previous = selectedEntry - 1;
			// Wraps backward: index 0 goes to Length - 1, which is 3 for 4 entries.
			selectedEntry = previous < 0 ? entries.Length - 1 : previous;
			UpdateDisplay ();
		}

		public void SelectRandomEntry ()
		{
			// The int overload of Random.Range excludes its upper bound, so the result is a valid
			// index. It can repeat the current entry.
			selectedEntry = Random.Range (0, entries.Length);
			UpdateDisplay ();
		}

		/// <summary>
		/// Linear search by id, and the first match wins. When nothing matches, the previous
		/// selection and display stay as they were and only a log line is written.
		/// </summary>
		public void SelectNamedEntry (string id)
		{
			var found = false;

			for (var i = 0; i < entries.Length; ++i)
			{
				if (entries [i].Id.Equals (id))
				{
					selectedEntry = i;
					found = true;
					break;
				}
			}

			if (found)
			{
				UpdateDisplay ();
			}
			else
			{
				Debug.Log ("Minor error: CandidateActionSelector#SelectNamedEntry( " + id + ") not found! Going with whatever was set before.");
			}
		}
	}

	public class CandidateActionsPool : MonoBehaviour
	{
		[SerializeField]
		private TextAsset actionsXml;

		/// <summary>
		/// Keeps parse order. The resolvers read Values for the whole list and GetAt for a random
		/// pick.
		/// </summary>
		private ListDictionary<string, CandidateActionEntry> entryMap;

		private const string ENTRY = "Entry";
		private const string ID = "id";
		private const string DISPLAY_LABEL = "displayLabel";
		private const string DESCRIPTION = "description";

		private void Awake ()
		{
			// Assert
			Assertion.Assert (actionsXml != null);

			// Step by step
			entryMap = new ListDictionary<string, CandidateActionEntry>();
			// The map must be filled before the resolvers below can serve anything.
			Parse ();

			// Resolvers
			QuerySystem.RegisterResolver ("GetCandidateActionEntries", delegate(IQueryRequest request, IMutableQueryResult result)
			{
				result.Set(entryMap.Values);
			});

			QuerySystem.RegisterResolver ("GetRandomCandidateActionEntry", delegate(IQueryRequest request, IMutableQueryResult result)
			{
				// Count is excluded by the int Random.Range, so target is a valid position.
				var target = Random.Range(0, entryMap.Count);
				result.Set (entryMap.GetAt(target));
			});
		}

		private void OnDestroy()
		{
			QuerySystem.RemoveResolver ("GetCandidateActionEntries");
		}

		private void Parse ()
		{
			// Read from XML
			var reader = new SimpleXmlReader ();
			// Only direct children of the first CandidateActions node are scanned; tags other than
			// Entry are skipped.
			var node = reader.Read (actionsXml.text).FindFirstNodeInChildren ("CandidateActions");

			for (var i = 0; i < node.Children.Count; ++i)
			{
				var child = node.Children[i];
				if (ENTRY.Equals(child.TagName))
				{
					var entry = ParseEntry (child);
					entryMap.Add (entry.Id, entry);
				}
			}
		}

		/// <summary>
		/// Copies the id, displayLabel and description attributes as they are into a new entry.
		/// </summary>
		private static CandidateActionEntry ParseEntry (SimpleXmlNode node)
		{
			var id = node.GetAttribute (ID);
			var displayLabel = node.GetAttribute (DISPLAY_LABEL);
			var description = node.GetAttribute (DESCRIPTION);
			return new CandidateActionEntry (id, displayLabel, description);
		}
	}
}
