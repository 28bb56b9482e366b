/*
 * Switches a district's three border sprites between a hidden state, a plain state, a full-border
 * state and a clear-border state. It does this by setting their colors, using a zero-alpha color
 * to hide a sprite. Awake starts every sprite hidden.
 */
using Common.Fsm;
using Common.Query;
using Common;
using UnityEngine;

namespace Game {
public class DistrictBorderRenderer : MonoBehaviour {
   [SerializeField] private tk2dSprite sprite;
   [SerializeField] private tk2dSprite borderSprite;
   [SerializeField] private tk2dSprite clearBorderSprite;

	/// <summary>
	/// Only the zero alpha matters for hiding: every state that hides a sprite assigns this color
	/// to it.
	/// </summary>
	private Color hiddenColor = new Color(255f, 255f, 255f, 0f);

	private void Awake() {
		Assertion.AssertNotNull(this.sprite);
		Assertion.AssertNotNull(this.borderSprite);
		Assertion.AssertNotNull(this.clearBorderSprite);
		this.Hide();
	}

   public Color BorderColor
   {
      get {
         // If the main sprite is missing, the getter falls back to white and the setter does
         // nothing.
         if (this.sprite == null)
            return Color.white;

         return this.sprite.color;
      }
      set {
         if (this.sprite == null)
            return;
         
         this.sprite.color = value;
      }
   }

   public void Hide()
   {
      // Only the main sprite is null-checked, and the other two sprites are assumed to be assigned
      // whenever it is.
      if (this.sprite == null)
         return;
      
      this.sprite.color = this.hiddenColor;
		this.borderSprite.color = this.hiddenColor;
		this.clearBorderSprite.color = this.hiddenColor;
   }

   public void Show()
   {
		if (this.sprite == null)
         return;
      
		// Reassigns the main sprite its own current color, so whatever BorderColor held stays in
		// place, while the other two sprites are hidden.
		this.sprite.color = this.BorderColor;
		this.borderSprite.color = this.hiddenColor;
		this.clearBorderSprite.color = this.hiddenColor;
   }

	public void ShowFull() {
		if (this.sprite == null)
			return;

		this.sprite.color = this.BorderColor;
		// Full mode shows the border sprite in white on top of the main sprite's current color.
		this.borderSprite.color = Color.white;
		this.clearBorderSprite.color = this.hiddenColor;
	}

	public void ShowClearBorder() {
		// Only the clear-border sprite is visible here, and there is no null check on the main
		// sprite.
		this.sprite.color = this.hiddenColor;
		this.borderSprite.color = this.hiddenColor;
		this.clearBorderSprite.color = Color.white;
	}
}
}
