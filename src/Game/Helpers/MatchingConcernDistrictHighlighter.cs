/*
 * Highlights, on one district map, the districts that share a concern. While alive it listens to
 * HIGHLIGHT_DISTRICTS_WITH_CONCERN. When the currently selected district set equals districtSetId,
 * it clears all highlights on mapSelector and highlights each district of that set whose concerns
 * include the signal's "ConcernName". Init must supply the districts manager before the signal
 * first fires, since the handler dereferences it.
 */
using System;
using Common;
using Common.Signal;
using UnityEngine;

namespace Game
{
	public class MatchingConcernDistrictHighlighter : MonoBehaviour
	{
		[SerializeField]
		private string districtSetId;

		[SerializeField]
		private DistrictMapSelectorManager mapSelector;

		private DistrictsManagerViewModel districtsManager;

		public void Init(DistrictsManagerViewModel districtsManager)
		{
			this.districtsManager = districtsManager;
		}

		private void Awake()
		{
			Assertion.AssertNotEmpty(districtSetId);
			Assertion.AssertNotNull(mapSelector);

			GameSignals.HIGHLIGHT_DISTRICTS_WITH_CONCERN.AddListener(HighlightDistrictsWithConcern);
		}

		private void OnDestroy()
		{
			GameSignals.HIGHLIGHT_DISTRICTS_WITH_CONCERN.RemoveListener(HighlightDistrictsWithConcern);
		}

		private void HighlightDistrictsWithConcern(ISignalParameters parameters)
		{
			// Each map has its own highlighter. Those for sets other than the selected one return
			// here, so only the visible map reacts.
			if (!districtsManager.SelectedDistrictSet.Equals(districtSetId))
			{
				return;
			}

			// Clearing first keeps highlights from an earlier concern from lingering on districts
			// that lack the new one.
			mapSelector.UnhighlightAll();

			string concernName = (string)parameters.GetParameter("ConcernName");
			for (int i = 0; i < districtsManager.Districts.Count; i++)
			{
				DistrictViewModel owner = districtsManager.Districts[i];

				if (owner.DistrictSet.Equals(districtSetId)
					&& owner.HasConcern(concernName))
				{
					mapSelector.HighlightDistrict(owner.Identifier);
				}
			}
		}

		public string DistrictSetId
		{
			get
			{
				return districtSetId;
			}
		}
	}
}
