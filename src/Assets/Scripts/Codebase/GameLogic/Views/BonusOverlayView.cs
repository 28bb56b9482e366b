/*
 * Places and fills a text overlay for a district's bonus. Show first writes the bonus text, then
 * positions the overlay, activates it and sets shown. The district's visual elements are fetched
 * through a query once and cached for later calls.
 */
using UnityEngine;
using Common;
using UnityEngine.UI;
using Game;
using Common.Query;

public class BonusOverlayView : BonusOverlayViewViewBase {

    [SerializeField]
    private GameObject rootView;

    [SerializeField]
    private Text hyperTextLabel;

    DistrictVisualElements visualElements;

    Transform cachedTransform;

    SwarmItem swarm;

    bool shown;

    #region Unity callbacks

    public override void Awake() {
        base.Awake();
        Assertion.AssertNotNull(rootView);
        Assertion.AssertNotNull(hyperTextLabel);
        cachedTransform = transform;
        swarm = GetComponent<SwarmItem>();
    }

    #endregion

    /// <summary>
    /// When the current candidate is AI-controlled, its opponent is used instead, so the text is
    /// produced for the other side. Only the first bonus is shown, so District.Bonuses must not be
    /// empty.
    /// </summary>
    private void UpdateDisplay() {
        var candidateModel = District.ParentDistrictsManager.ParentModelCenter.CandidatesManager.CurrentCandidate;
        if (candidateModel.IsAiControlled()) {
            candidateModel = candidateModel.Opponent;
        }
        var bonusViewModel = District.Bonuses[0];
        var bonusData = bonusViewModel.Data;
        var bonusType = CandidateBonusType.Convert(bonusData.Type);
        var text = bonusType.GenerateDisplay(bonusData, candidateModel.IsFirstCandidate());
        hyperTextLabel.text = text;
    }

    #region BindingCallbacks

    public void Show() {
        UpdateDisplay();
        // The lookup runs only while nothing is cached. If no resolver exists, visualElements
        // stays null and Show returns after updating the text but without activating the overlay.
        if (visualElements == null) {
            ResolveVisualElements();
        }
        if (visualElements == null) {
            return;
        }
        // A defined overlay slot takes precedence over the district's world position.
        if (visualElements.OverlaySlot == null) {
			cachedTransform.position = visualElements.WorldPosition;
		} else {
		    cachedTransform.position = visualElements.OverlaySlot.position;
		}
        rootView.Activate();
        shown = true;
    }

    public void Hide() {
        rootView.Deactivate();
        shown = false;
    }

    private void ResolveVisualElements() {
        if (!QuerySystem.HasResolver("GetDistrictVisualElement")) {
            visualElements = null;
            return;
        }
        var request = QuerySystem.Start("GetDistrictVisualElement");
        request.AddParameter("DistrictId", District.Identifier);
        visualElements = QuerySystem.Complete<DistrictVisualElements>(request);
        Assertion.AssertNotNull(visualElements);
    }

    #endregion

    /// <summary>
    /// Kills this overlay's swarm item.
    /// </summary>
    public void Recycle() {
        swarm.Kill();
    }
}
