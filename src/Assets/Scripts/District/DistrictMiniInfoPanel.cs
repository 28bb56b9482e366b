/*
 * Small info panel for one district. Init reads the district through the query system and fills in
 * the icon, reputation, concern icons and population. Open refreshes reputation and concern
 * levels, then shows the panel. Init must run before Open or UpdateView, because both read the
 * stored district.
 */
using System.Collections;
using Common;
using Common.Query;
using UnityEngine;
using UnityEngine.UI;

namespace Game {
public class DistrictMiniInfoPanel : MonoBehaviour {

	[SerializeField] private GameObject rootView;
	[SerializeField] private DistrictSmallIconDisplay districtIconDisplay;
	[SerializeField] private ReputationDisplay reputationDisplay;
	[SerializeField] private SimpleConcernDisplay[] concernsDisplays;
	[SerializeField] private Text populationLabel;

	private DistrictViewModel district;

	public DistrictMiniInfoPanel() {
	}

	private void Awake() {
		Assertion.AssertNotNull (this.rootView);
		Assertion.AssertNotNull(this.districtIconDisplay);
		Assertion.AssertNotNull(this.reputationDisplay);
		Assertion.Assert(this.concernsDisplays.Length > 0);
		Assertion.AssertNotNull(this.populationLabel);

		// Closing is deferred by one frame, so the panel starts hidden only after the first frame
		// has run.
		this.StartCoroutine (this.Prepare ());
	}

	private IEnumerator Prepare() {
		yield return null;
		this.Close ();
	}

	public void Init(string districtId) {
		IQueryRequest request = QuerySystem.Start ("GetDistrictIslandView");
		request.AddParameter ("DistrictId", districtId);
		// The district view model is taken from its island view, looked up by id through the query
		// system.
		DistrictIslandView districtView = QuerySystem.Complete<DistrictIslandView> (request);

		this.district = districtView.District;

		// setup reputation display
		this.reputationDisplay.UpdateDisplay (this.district);

		// setup small icon district displayer
		this.districtIconDisplay.UpdateDisplay (this.district.Identifier);

		// setup concern displays
		for (int i = 0; i < this.district.Concerns.Count; i++) {
			// Concern displays are matched to concerns by index, so there must be at least as many
			// displays as the district has concerns.
			this.concernsDisplays[i].UpdateIcon(this.district.Concerns[i].Name);
		}

		// setup population label
		this.populationLabel.text = this.district.Population.ToString();
	}

	public void UpdateView()
    {
        // Only reputation and concern levels are refreshed here; the icon, concern icons and
        // population keep the values set by Init.
        this.reputationDisplay.UpdateDisplay(this.district);
        for (int i = 0; i < this.district.Concerns.Count; i++)
        {
            this.concernsDisplays[i].UpdateValue(this.district.Concerns[i].Level);
        }
    }

    public void Open() {
        this.UpdateView();
		this.rootView.Activate();
	}

	public void Close() {
		this.rootView.Deactivate ();
	}

	public bool IsOpened() {
		return this.rootView.activeSelf;
	}
}
}
