/*
 * Holds one district's image on a map and switches it between a highlighted look and a dimmed
 * look. Highlighted means scaled to 1.4 and white; dimmed means normal scale and grey 80/80/80 at
 * full alpha.
 */
using UnityEngine;
using UnityEngine.UI;
using Common;

namespace Game {
[System.Serializable]
public class DistrictMapImage {

	private readonly Vector3 HIGHLIGHT_SCALE = new Vector3(1.4f, 1.4f, 1.4f);
	private readonly Color HIGHLIGHT_COLOR = ColorUtils.WHITE;

	private readonly Vector3 UNHIGHLIGHT_SCALE = new Vector3(1f, 1f, 1f);
	private readonly Color UNHIGHLIGHT_COLOR = ColorUtils.NewColor(80, 80, 80, 255);

	/// <summary>
	/// The id is compared against requested district ids to find this image.
	/// </summary>
	[SerializeField] private string districtId;
	[SerializeField] private Image mapImage;

	public void Highlight() {
		this.mapImage.rectTransform.localScale = this.HIGHLIGHT_SCALE;
		this.mapImage.color = this.HIGHLIGHT_COLOR;
	}

	public void Unhighlight() {
		this.mapImage.rectTransform.localScale = this.UNHIGHLIGHT_SCALE;
		this.mapImage.color = this.UNHIGHLIGHT_COLOR;
	}

	public string DistrictId {
		get {return this.districtId;}
	}

	public Image MapImage {
		get {return this.mapImage;}
	}
}
}
