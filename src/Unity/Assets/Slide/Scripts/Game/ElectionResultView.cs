using UnityEngine;
using UnityEngine.UI;

// One row of the election day results: a district and its outcome.
public class ElectionResultView : MonoBehaviour {
	[SerializeField] private Text messageLabel;
	[SerializeField] private Text districtLabel;

	public void SetMessage(string message) {
		messageLabel.text = message;
	}

	public void SetDistrictData(DistrictViewModel district) {
		districtLabel.text = district.LocalizedName;
	}
}
