/*
 * Shows one concern as an icon plus its integer value. UpdateDisplay sets both, and either part
 * can also be refreshed alone.
 */
using Common;
using UnityEngine;
using UnityEngine.UI;

namespace Game {
public class SimpleConcernDisplay : MonoBehaviour
{
	[SerializeField]
	private IconDisplay iconDisplay;

	[SerializeField]
	private Text valueLabel;

	private void Awake()
	{
		Assertion.AssertNotNull(iconDisplay);
		Assertion.AssertNotNull(valueLabel);
	}

	public void UpdateDisplay(string concernName, int value)
	{
		UpdateIcon(concernName);
		UpdateValue(value);
	}

	public void UpdateIcon(string concernName)
	{
		iconDisplay.UpdateDisplay(concernName);
	}

	public void UpdateValue(int value)
	{
		// Plain ToString, with no sign or grouping added.
		valueLabel.text = value.ToString();
	}
}
}
