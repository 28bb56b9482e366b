/*
 * Holds the scene-side visuals of one district: island sprite tint and sprite mode, the blockade
 * token, arrow slots, a structure animation and eight fixed token slots for staff tokens.
 * Selection state and blocked state are kept as flags that the MarkAs methods turn into sprite
 * colors and blockade token visibility. Token slots are handed out first-free and looked up by the
 * token occupying them.
 */
using UnityEngine;
using Common;

namespace Game {
	public class DistrictVisualElements : MonoBehaviour {
		/// <summary>
		/// Island tints: a dark gray for unselectable, an orange tone for selectable and blocked,
		/// and plain white otherwise.
		/// </summary>
		private static readonly Color UNSELECTABLE_COLOR = ColorUtils.NewColor(80, 80, 80, 255);
		private static readonly Color BLOCKED_COLOR = ColorUtils.NewColor(255, 170, 85, 255);
		private static readonly Color UNBLOCKED_COLOR = ColorUtils.WHITE;

		[SerializeField]
		private string districtId;
		
		[SerializeField]
		private tk2dBaseSprite islandSprite;

		[SerializeField]
		private string texturedSpriteName;
		
		[SerializeField]
		private string colorOnlySpriteName;
		
		[SerializeField]
		private DistrictStructure structure;
		
		[SerializeField]
		private DistrictBorderRenderer borderRenderer;
		
		[SerializeField]
		private Transform[] tokenSlotTransforms;
		
		[SerializeField]
		private Transform[] scandalSlots;

		[SerializeField]
		private BlockadeTokenView blockadeTokenView;

		[SerializeField]
		private DistrictArrowHandler arrowSlotsRoot;
		
		[SerializeField]
		private Transform eventPosition;
		
		[SerializeField]
		private Transform overlaySlot;
		
		/// <summary>
		/// Awake asserts that exactly this many slot transforms are assigned, so slot indexes run
		/// from 0 to 7.
		/// </summary>
		public const int TOKEN_SLOTS_COUNT = 8;

		/// <summary>
		/// Tint used only in color-only mode, applied through ApplyColor.
		/// </summary>
		private Color color = ColorUtils.WHITE;
		private TokenSlot[] slots;
		private bool selectable = false;
		private bool blocked = false;
		private Transform cachedTransform;

		void Awake() {
			Assertion.AssertNotEmpty(districtId);
			Assertion.AssertNotNull(islandSprite);
			Assertion.AssertNotEmpty(texturedSpriteName);
			Assertion.AssertNotEmpty(colorOnlySpriteName);
			Assertion.AssertNotNull(structure);
			Assertion.AssertNotNull(borderRenderer);
			Assertion.Assert(tokenSlotTransforms.Length == TOKEN_SLOTS_COUNT);
			Assertion.AssertNotNull(eventPosition);
			Assertion.AssertNotNull(arrowSlotsRoot);
			Assertion.AssertNotNull(blockadeTokenView);
			
			// Here blocked is still false, so the blockade token is hidden and the district starts
			// selectable; ShowAsTextured below then resets the tint to white.
			MarkAsSelectable();
			UpdateArrowSlots(false);

			slots = new TokenSlot[TOKEN_SLOTS_COUNT];
			for (int i = 0; i < TOKEN_SLOTS_COUNT; i++) {
				slots[i] = new TokenSlot(tokenSlotTransforms[i]);
			}
			
			cachedTransform = transform;
			
			ShowAsTextured();
		}

		/// <summary>
		/// Refreshes the blockade token and tints the island orange only when blocked; MarkAsNormal
		/// refreshes the token the same way but always leaves the island white.
		/// </summary>
		public void MarkAsSelectable() {
			UpdateBlockedState();
			islandSprite.color = blocked ? BLOCKED_COLOR : UNBLOCKED_COLOR;
			selectable = true;
		}

		public void MarkAsNormal() {
			UpdateBlockedState();
			islandSprite.color = UNBLOCKED_COLOR;
			selectable = true;
		}

		/// <summary>
		/// Unlike the other MarkAs methods, this leaves the blockade token as it was.
		/// </summary>
		public void MarkAsUnselectable() {
			islandSprite.color = UNSELECTABLE_COLOR;
			selectable = false;
		}

		public void UpdateBlockedState() {
			if (blocked) {
				blockadeTokenView.Show();
				// The hover text is built from the district view model found by this element's id.
				DistrictViewModel district = CoreUtils.GetDistrictViewModel(DistrictId);
				blockadeTokenView.SetHoverText(district);
			} else {
				blockadeTokenView.Hide();
				blockadeTokenView.SetHoverTextAsEmpty();
			}
		}
		
		public void UpdateArrowSlots(bool flag) {
			if (flag) {
				arrowSlotsRoot.Show();
			} else {
				arrowSlotsRoot.Hide();
			}
		}

		public Transform GetScandalSlotAt(int index) {
			return scandalSlots[index];
		}

		public DistrictBorderRenderer BorderRenderer {
			get {
				return borderRenderer;
			}
		}

		public bool Selectable {
			get {
				return selectable;
			}
		}

		public bool Blocked {
			get {
				return blocked;
			}
			// Setting the flag changes no visuals; they update on the next UpdateBlockedState or
			// MarkAs call.
			set {
				blocked = value;
			}
		}

		public string DistrictId {
			get {
				return districtId;
			}
		}

		public BlockadeTokenView BlockadeTokenView {
			get {
				return blockadeTokenView;
			}
		}

		public TokenSlot GetEmptyTokenSlot(StaffTokenView staffTokenView) {
			// Precondition: the token must not already occupy a slot here; the first free slot in
			// index order is returned.
			TokenSlot occupied = FindSlotOccupiedBy(staffTokenView);
			Assertion.Assert(occupied == null, staffTokenView.gameObject.name);
			
			for (int i = 0; i < TOKEN_SLOTS_COUNT; i++) {
				if (slots[i].IsFree()) {
					return slots[i];
				}
			}
			
			// With all eight slots taken, the assertion fails and null is returned.
			Assertion.Assert(false, "There are no more empty slots. This should not happen. " + gameObject.name);
			return null;
		}
		
		/// <summary>
		/// Does nothing if the token is not in any slot.
		/// </summary>
		public void FreeSlot(StaffTokenView token) {
			TokenSlot found = FindSlotOccupiedBy(token);
			if (found != null) {
				found.FreeUp();
			}
		}

		public TokenSlot FindSlotOccupiedBy(StaffTokenView token) {
			for (int i = 0; i < TOKEN_SLOTS_COUNT; i++) {
				TokenSlot slot = slots[i];
				// Only occupied slots are compared, so a free slot is never reported as holding
				// the token.
				if (!slot.IsFree() && slot.Token == token) {
					return slot;
				}
			}
			return null;
		}
		
		/// <summary>
		/// The index must be within 0 to TOKEN_SLOTS_COUNT - 1.
		/// </summary>
		public Transform GetTokenSlotTransformAt(int index) {
			return slots[index].Transform;
		}
		
		public Vector3 WorldPosition {
			get {
				return cachedTransform.position;
			}
		}
		
		public void PlayStructureAnimation() {
			structure.Play();
		}
		
		public void StopStructureAnimation() {
			structure.Stop();
		}
		
		public Vector3 EventPosition {
			get {
				return eventPosition.position;
			}
		}

		public Color Color {
			get {
				return color;
			}
			set {
				color = value;
			}
		}
		
		/// <summary>
		/// Textured mode resets the tint to white, while color-only mode applies the stored Color.
		/// </summary>
		public void ShowAsTextured() {
			islandSprite.color = ColorUtils.WHITE;
			islandSprite.SetSprite(texturedSpriteName);
		}

		public void ShowAsColorOnly() {
			ApplyColor();
			islandSprite.SetSprite(colorOnlySpriteName);
		}

		public void ApplyColor() {
			islandSprite.color = color;
		}

		public Transform OverlaySlot {
			get {
				return overlaySlot;
			}
		}
	}
}
