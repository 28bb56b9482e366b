/*
 * Spreads the menu items evenly around their parent on a circle of radius 0.15; for four items the
 * angles are 0, π/2, π and 3π/2 radians.
 */
using UnityEngine;

public class ActionsPanelRadial : MonoBehaviour {

	[SerializeField]
	private Transform[] menuItems;

	private void Start()
	{
		Assertion.Assert(menuItems.Length > 0);
	}

	public void Show() {
		float intervalAngle = 2.0f / this.menuItems.Length;

		for (int i = 0; i < this.menuItems.Length; ++i) {
			Transform menuItem = this.menuItems[i];
			// Each item snaps to its parent's position before a one-second iTween glides it
			// outward.
			menuItem.position = menuItem.parent.transform.position;
			float x = 0.15f * Mathf.Cos(intervalAngle * i * Mathf.PI);
			float y = 0.15f * Mathf.Sin(intervalAngle * i * Mathf.PI);

			iTween.MoveTo(menuItem.gameObject, new Vector3(menuItem.position.x + x, menuItem.position.y + y, menuItem.position.z), 1);
		}
	}

	public void Hide() {
	}
}
