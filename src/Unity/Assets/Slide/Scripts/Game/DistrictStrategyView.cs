/*
 * Shows a randomly chosen strategy tip, paired with a district it applies to, each time the
 * END_OF_WEEK signal fires. Awake builds the fixed list of tip rules and subscribes to the signal,
 * and OnDestroy unsubscribes. ShowNewTip keeps drawing tips at random until ResolveDistrict finds
 * a current-map district where the tip's IsMet check passes for Candidate1. It then updates the
 * small district icon and the localized label.
 */
using System.Collections.Generic;
using Game;
using Common.Signal;
using UnityEngine;
using UnityEngine.UI;

public class DistrictStrategyView : DistrictStrategyViewViewBase {
	[SerializeField] private DistrictSmallIconDisplay districtDisplay;
	[SerializeField] private Text strategyLabel;

	private List<DistrictStrategyTip> tips = new List<DistrictStrategyTip>();
	/// <summary>
	/// Index into tips of the tip shown last, so the next draw picks a different one; -1 before any
	/// tip is shown, which no draw can equal.
	/// </summary>
	private int previousIndex = -1;

	public override void Awake() {
		base.Awake();
		tips.Add(new ActionCountTip());
		tips.Add(new LeadingPopularPatronTip());
		tips.Add(new LessPatronSupportTip(PatronType.Funds, "WeekendReport/WeekendReport.WealthyPatron"));
		tips.Add(new LessPatronSupportTip(PatronType.Influence, "WeekendReport/WeekendReport.InfluentialPatron"));
		tips.Add(new LessPatronSupportTip(PatronType.Popularity,"WeekendReport/WeekendReport.PopularPatron"));
		tips.Add(new LosingAveragePatronTip());
		tips.Add(new MatchingPlatformTip());
		tips.Add(new OpponentBailiwickTip());
		tips.Add(new OpponentScandalTip());
		tips.Add(new RaiseFundsTip());
		tips.Add(new ScandalTip());
		GameSignals.END_OF_WEEK.AddListener(ShowNewTip);
	}

	public override void OnDestroy() {
		base.OnDestroy();
		GameSignals.END_OF_WEEK.RemoveListener(ShowNewTip);
	}

	private void ShowNewTip(ISignalParameters parameters) {
		DistrictStrategyTip tip = null;
		DistrictViewModel currentDistrict = null;
		CandidateViewModel candidate = ModelCenter.CandidatesManager.Candidate1;
		int index = 0;
		// A draw is discarded when it repeats the last tip or when ResolveDistrict returns null
		// for it, and another tip is drawn.
		while (tip == null || currentDistrict == null) {
			index = Random.Range(0, tips.Count);
			if(previousIndex == index)
				continue;
			tip = tips[index];
			currentDistrict = ResolveDistrict(tip);
		}

		Assertion.AssertNotNull(tip);
		Assertion.AssertNotNull(currentDistrict);

		districtDisplay.UpdateDisplay(currentDistrict);
		strategyLabel.text = LocalizationCenter.GetTranslation(tip.TermId);

		previousIndex = index;
	}

	private DistrictViewModel ResolveDistrict(DistrictStrategyTip tip) {
		if (!HasViableDistrict(tip))
			return null;

		DistrictsManagerViewModel districtsManager = ModelCenter.DistrictsManager;
		CandidateViewModel candidate = ModelCenter.CandidatesManager.Candidate1;
		// HasViableDistrict has already confirmed that a match exists. Random sampling of up to
		// 1000 picks varies the chosen district, and a miss after all attempts returns null so
		// that ShowNewTip draws again.
		for (int i = 0; i < 1000; i++) {
			int districtIndex = UnityEngine.Random.Range(0, districtsManager.CurrentMapDistricts.Count);
			DistrictViewModel district = districtsManager.CurrentMapDistricts[districtIndex];
			if (tip.IsMet(district, candidate))
				return districtsManager.CurrentMapDistricts[districtIndex];
		}
		return null;
	}

	private bool HasViableDistrict(DistrictStrategyTip tip) {
		DistrictsManagerViewModel districtsManager = ModelCenter.DistrictsManager;
		CandidateViewModel candidate = ModelCenter.CandidatesManager.Candidate1;
		for(int i = 0; i < districtsManager.CurrentMapDistricts.Count; ++i) {
			if (tip.IsMet(districtsManager.CurrentMapDistricts[i], candidate))
				return true;
		}
		return false;
	}
}
