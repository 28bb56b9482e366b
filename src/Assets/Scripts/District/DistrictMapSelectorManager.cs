using UnityEngine;
using UnityEngine.UI;
using Common;

namespace Game {
/// <summary>
/// Controls the district images on one map. It can highlight a single district with a per-candidate
/// selection marker, highlight districts one at a time, or reset everything. When disabling is
/// allowed, it can also grey out the whole map and lock its district buttons.
/// </summary>
public class DistrictMapSelectorManager : MonoBehaviour {

	[SerializeField] private string districtSetId;
	[SerializeField] private DistrictMapImage[] districtImages;
	[SerializeField] private RectTransform[] selectionIndicators;

	[SerializeField] [Header("If you allow disabling, populate items below.")] private bool allowDisabling;
	[SerializeField] [Header("Disabling Requirement")] private Image mapImage;
	[SerializeField] [Header("Disabling Requirement")] private Button[] districtButtons;

	readonly Color DARK_GREY = new Color(.25f, .25f, .25f);

	private void Awake() {
		Assertion.AssertNotEmpty(this.districtSetId);
		Assertion.Assert(this.districtImages.Length > 0);

        // Markers start hidden and only appear once HighlightSingleDistrict places one.
        if (selectionIndicators != null)
        {
            for (int i = 0; i < selectionIndicators.Length; i++)
            {
                selectionIndicators[i].gameObject.Deactivate();
            }
        }

        if (allowDisabling)
        {
            Assertion.AssertNotNull(mapImage);
            // Greying out requires one button per district image.
            Assertion.Assert(districtButtons.Length == districtImages.Length);
        }
	}

    public void HighlightSingleDistrict(string districtId, CandidatesManagerViewModel candidatesManager)
    {
        // The candidate being set up picks which marker to use by its manager index, and its
        // opponent's starting district stays lit so both picks are visible.
        int currentIndex = candidatesManager.CandidateForSetup.ManagerIndex;
        CandidateViewModel opponent = candidatesManager.CandidateForSetup.Opponent;

        for (int i = 0; i < this.districtImages.Length; i++)
        {
            DistrictMapImage mapImage = this.districtImages[i];
            // If the chosen district is also the opponent's start, this first branch wins and the
            // marker is still placed there.
            if (districtId.Equals(mapImage.DistrictId))
            {
                mapImage.Highlight();
                this.RepositionSelectionIndicator(mapImage, currentIndex);
            }
            // special case for opponent
            else if (mapImage.DistrictId.Equals(opponent.StartingDistrict)) {
                mapImage.Highlight();
            }
            else
            {
                mapImage.Unhighlight();
            }
        }
    }

    private void RepositionSelectionIndicator(DistrictMapImage mapImage, int candidateIndex)
    {
        // An index with no matching marker leaves every marker untouched.
        if(candidateIndex >= this.selectionIndicators.Length) {
            return;
        }

        RectTransform indicator = this.selectionIndicators[candidateIndex];
        if(indicator != null)
        {
            indicator.gameObject.Activate();
            Vector2 indicatorPosition = mapImage.MapImage.rectTransform.anchoredPosition;
            // The marker sits 40 units above the image's anchored position; an image at (120, -30)
            // puts it at (120, 10).
            indicatorPosition.y += 40f;

            indicator.anchoredPosition = indicatorPosition;
        }
    }

	public void HighlightDistrict(string districtId) {
		for (int i = 0; i < this.districtImages.Length; i++) {
			DistrictMapImage mapImage = this.districtImages[i];
			// Only the first matching image is highlighted, and other images keep whatever state
			// they had.
			if (districtId.Equals(mapImage.DistrictId)) {
				mapImage.Highlight();
                return;
			}
		}

        Debug.LogError("Item not found: " + districtId);
    }

	public void UnhighlightAll() {
		for (int i = 0; i < this.districtImages.Length; i++) {
			DistrictMapImage mapImage = this.districtImages[i];
			mapImage.Unhighlight();
		}

        // Also hides every selection marker, so a later HighlightSingleDistrict starts from a
        // clean map.
        for(int i = 0; i < this.selectionIndicators.Length; i++)
        {
            this.selectionIndicators[i].gameObject.Deactivate();
        }
	}

	public string DistrictSetId {
		get {return this.districtSetId;}
	}

	public void GreyOut(Material material) {
		// Does nothing unless the map image is assigned, which Awake only enforces when
		// allowDisabling is set.
		if (mapImage != null) {
			// Unhighlighting first drops the markers and the highlight scale before the material
			// is swapped.
			UnhighlightAll ();
			mapImage.material = material;
			mapImage.color = DARK_GREY;

			foreach (var districtImage in districtImages)
			{
				districtImage.MapImage.material = material;
				this.mapImage.color = DARK_GREY;
			}

			foreach (var districtButton in districtButtons)
			{
				// Buttons are locked while greyed out, and UnGreyOut makes them interactable
				// again.
				districtButton.interactable = false;
			}
		}
	}

	public void UnGreyOut() {
		if (mapImage != null) {
			// A null material returns each image to its default UI material.
			mapImage.material = null;
			mapImage.color = Color.white;

			foreach(var districtImage in districtImages)
			{
				districtImage.MapImage.material = null;
				this.mapImage.color = Color.white;
			}

			foreach(var districtButton in districtButtons)
			{
				districtButton.interactable = true;
			}
		}
	}
}
}
