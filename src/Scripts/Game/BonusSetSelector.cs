/*
 * A Unity UI component that lets the player cycle through the entries of one named bonus set and
 * shows the chosen entry's name and effect text. Start fetches the set through the "GetBonusSet"
 * query, then waits one frame before making the first selection. The public select methods each
 * move selectedEntry and then call UpdateDisplay. UpdateDisplay writes both labels and dispatches
 * SELECTED_TRAITS_CHANGED with this selector's slot index and the chosen entry. When a partner
 * selector is set, the stepping methods keep moving until this bonus's MatchId differs from the
 * partner's.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Candlelight;
using Candlelight.UI;
using Common;
using Common.Query;
using Common.Signal;

using Object = UnityEngine.Object;

namespace Game
{
	public class BonusSetSelector : MonoBehaviour
	{
		/// <summary>
		/// Supplies the CandidatesManager whose CandidateForSetup must exist before UpdateDisplay
		/// draws anything.
		/// </summary>
		[SerializeField]
		private CandidatesManagerViewBase candidatesManagerResolver = null;

		/// <summary>
		/// Sent as the "Name" query parameter; BonusesDataPool uses it as a dictionary key, so it
		/// must equal a BonusSet name attribute in the XML.
		/// </summary>
		[SerializeField]
		private string setName = "Traits";

		[SerializeField]
		private UnityEngine.UI.Text entryNameLabel = null;

		[SerializeField]
		private HyperText effectLabel = null;

		/// <summary>
		/// Optional partner; when set, the Next, Previous and Random selections skip any entry
		/// whose bonus MatchId equals the partner's current one.
		/// </summary>
		[SerializeField]
		private BonusSetSelector otherSelector = null;

		/// <summary>
		/// Index into the set's entries. The first display comes from SelectNextEntry, so the entry
		/// shown first is one past this value; with the default 0 and five entries, index 1 appears
		/// first.
		/// </summary>
		[SerializeField]
		private int selectedEntry = 0;

		/// <summary>
		/// Passed as the signal's "Index" so listeners can tell which bonus slot this selector
		/// fills.
		/// </summary>
		[SerializeField]
		private int candidateBonusIndex = 0;

		/// <summary>
		/// Null until Start runs; UpdateDisplay returns early while it is null.
		/// </summary>
		private BonusSetData bonusSet;

		private void Awake()
		{
			Assertion.AssertNotNull(candidatesManagerResolver);
			Assertion.AssertNotEmpty(setName);
			Assertion.AssertNotNull(entryNameLabel);
			Assertion.AssertNotNull(effectLabel);
			Assertion.Assert(this != otherSelector);
		}

		private void Start()
		{
			// Completed synchronously. All Awake calls run before any Start, so a BonusesDataPool
			// loaded with the scene has already registered this resolver.
			IQueryRequest request = QuerySystem.Start("GetBonusSet");
			request.AddParameter("Name", setName);
			bonusSet = QuerySystem.Complete<BonusSetData>(request);
			Assertion.AssertNotNull(bonusSet);

			StartCoroutine(PrepareInitialEntry());
		}

		/// <summary>
		/// The one-frame wait lets the partner's Start load its own set first, because the MatchId
		/// comparison reads the partner's SelectedBonusEntry.
		/// </summary>
		private IEnumerator PrepareInitialEntry()
		{
			yield return null;
			SelectNextEntry();
		}

		/// <summary>
		/// If the id is not in the set, the selection is left as it was and a message is logged.
		/// This path does not check the partner selector.
		/// </summary>
		public void SelectNamedEntry(string id)
		{
			BonusEntryData bonusEntry = bonusSet.Find(id);
			Assertion.AssertNotNull(bonusEntry, setName + ": " + id);
			if(bonusEntry != null)
			{
				for(int i = 0; i < bonusSet.EntryCount; ++i)
				{
					if(bonusSet.GetAt(i).Equals(bonusEntry))
					{
						selectedEntry = i;
						break;
					}
				}
				UpdateDisplay();
			}
			else
			{
				Debug.Log("Minor error: BonusSetSelector#SelectNamedEntry( " + id + ") not found! Going with whatever was set.");
			}
		}

		/// <summary>
		/// The integer Random.Range excludes its maximum, so every draw is a valid index from 0 to
		/// EntryCount - 1.
		/// </summary>
		public void SelectRandomEntry()
		{
			do
			{
				selectedEntry = UnityEngine.Random.Range(0, bonusSet.EntryCount);
			}
			while(otherSelector != null && SelectedBonusEntry.Bonus.MatchId == otherSelector.SelectedBonusEntry.Bonus.MatchId);
			UpdateDisplay();
		}

		public void SelectNextEntry()
		{
			do
			{
				// Wraps at the end; with four entries, index 3 steps to 0.
				selectedEntry = (selectedEntry + 1) % bonusSet.EntryCount;
			}
			while(otherSelector != null && SelectedBonusEntry.Bonus.MatchId == otherSelector.SelectedBonusEntry.Bonus.MatchId);
			UpdateDisplay();
		}

		public void SelectPreviousEntry()
		{
			do
			{
				int prevousSelectedEntry = selectedEntry - 1;
				// Wraps at the start; index 0 steps to EntryCount - 1.
				selectedEntry = prevousSelectedEntry < 0 ? bonusSet.EntryCount - 1 : prevousSelectedEntry;
			}
			while(otherSelector != null && SelectedBonusEntry.Bonus.MatchId == otherSelector.SelectedBonusEntry.Bonus.MatchId);
			UpdateDisplay();
		}

		public void UpdateDisplay()
		{
			if(bonusSet == null)
			{
				return;
			}
			if(candidatesManagerResolver.CandidatesManager == null || candidatesManagerResolver.CandidatesManager.CandidateForSetup == null)
			{
				return;
			}

			BonusEntryData bonusEntry = bonusSet.GetAt(selectedEntry);
			entryNameLabel.text = bonusEntry.LocalizedDisplayName;

			CandidateBonusType candidateBonusType = CandidateBonusType.Convert(bonusEntry.Bonus.Type);
			CandidateViewModel candidate = candidatesManagerResolver.CandidatesManager.CandidateForSetup;
			effectLabel.text = candidateBonusType.GenerateDisplay(bonusEntry.Bonus, candidate.IsFirstCandidate());

			Signal signal = GameSignals.SELECTED_TRAITS_CHANGED;
			// Parameters are cleared first so values left by an earlier dispatch of this signal
			// are not sent again.
			signal.ClearParameters();
			signal.AddParameter("Index", candidateBonusIndex);
			signal.AddParameter("BonusEntryData", bonusEntry);
			signal.Dispatch();
		}

		public int SelectedEntry
		{
			get
			{
				return selectedEntry;
			}
		}

		/// <summary>
		/// Reads from bonusSet, so it is only valid after Start.
		/// </summary>
		public BonusEntryData SelectedBonusEntry
		{
			get
			{
				return bonusSet.GetAt(SelectedEntry);
			}
		}

	}
}
