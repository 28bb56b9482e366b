/*
 * Fills the candidate splash panel: name and poster, map, starting district, ability, traits,
 * platform issues, starting funds and staff. ShowAsEmpty puts placeholders in every part and takes
 * the funds from the StartingFunds game variable. The Update methods fill the parts from a
 * candidate view model, either all together through UpdateDisplay or one at a time. When
 * EnableContentLocking is on, a poster, map or starting district whose data needs an achievement
 * is dimmed or left empty until CheckAchievement finds that achievement unlocked.
 */
namespace Game {
	using Common;
	using Common.Query;
	using UnityEngine;
	using UnityEngine.UI;

	internal class CandidateSplashDisplay : MonoBehaviour {
		private static readonly IntGameVariable STARTING_FUNDS = new IntGameVariable("StartingFunds");
		private static readonly BoolGameVariable ENABLE_CONTENT_LOCKING = new BoolGameVariable("EnableContentLocking");
		/// <summary>
		/// Tint for locked content, always set together with a replacement material.
		/// </summary>
		private static Color DARK_GREY = new Color(0.25f, 0.25f, 0.25f);

		[SerializeField]
		private Text candidateNameLabel;

		[SerializeField]
		private Image poster;

		[SerializeField]
		private Image map;

		/// <summary>
		/// When set, the poster is mirrored with an X scale of -1.
		/// </summary>
		[SerializeField]
		private bool faceLeft;

		[SerializeField]
		private Text startingDistrictLabel;

		[SerializeField]
		private IconDisplay startingDistrictStructure;

		[SerializeField]
		private AbilityDisplay ability;

		[SerializeField]
		private TraitSplashDisplay[] traitDisplays;

		[SerializeField]
		private ConcernSimpleDisplay[] platformDisplays;

		[SerializeField]
		private Text startingFundsLabel;

		[SerializeField]
		private StaffSplashDisplay[] staffDisplays;

		[SerializeField]
		private Material colorOnly;

		private void Awake () {
			// Assertions:
			Assertion.AssertNotNull(this.candidateNameLabel);
			Assertion.AssertNotNull(this.poster);
			Assertion.AssertNotNull(this.map);
			Assertion.AssertNotNull(this.startingDistrictLabel);
			Assertion.AssertNotNull(this.startingDistrictStructure);
			Assertion.AssertNotNull(this.ability);
			Assertion.AssertNotNull(this.traitDisplays.Length == 2);
			// UpdatePlatformDisplays and UpdateStaffDisplays index these arrays directly, so two
			// platform slots and at least one staff slot are expected.
			Assertion.Assert(this.platformDisplays.Length == 2);
			Assertion.Assert(this.staffDisplays.Length > 0);
			Assertion.AssertNotNull(this.colorOnly);
		}

		private void ShowPoster () {
			this.poster.gameObject.Activate();
		}

		public void ShowAsEmpty () {
			this.candidateNameLabel.text = "...";

			string candidateStartingDistrict = LocalizationCenter.GetTranslation("From");
			this.startingDistrictLabel.text = candidateStartingDistrict + "...";

			this.map.gameObject.Deactivate();
			this.startingDistrictStructure.gameObject.Deactivate();

			this.ability.DisplayAsEmpty();

			for (int i = 0; i < this.traitDisplays.Length; i++) {
				this.traitDisplays[i].DisplayAsEmpty();
			}

			for (int i = 0; i < this.platformDisplays.Length; i++) {
				this.platformDisplays[i].DisplayAsEmpty();
			}

			// No candidate is known yet, so the global starting amount is shown.
			this.UpdateStartingFunds(STARTING_FUNDS.Value);

			for (int i = 0; i < this.staffDisplays.Length; i++) {
				this.staffDisplays[i].ShowAsEmpty();
			}
		}

		private void UpdateStartingFunds (int funds) {
			this.startingFundsLabel.text = "<a name=\"Funds\"><quad class=\"funds\"></a> " + TextUtils.AsCommaSeparated(funds);
		}

		/// <summary>
		/// A null candidate leaves the panel as it is.
		/// </summary>
		public void UpdateDisplay (CandidateViewModel candidate) {
			if (candidate == null) {
				return;
			}

			UpdateCandidateDisplay(candidate);
			UpdateMapDisplay(candidate);
			UpdateStartingDistrictDisplay(candidate);
			UpdateAbilityDisplay(candidate.UniqueAction);
			UpdatePlatformDisplays(candidate);
			UpdateTraitsDisplay(candidate);
			UpdateStartingFundsDisplay(candidate);
			UpdateStaffDisplays(candidate);
		}

		public void UpdateCandidateDisplay (CandidateViewModel model) {
			// With no disabled material, the poster is never dimmed, even for locked content.
			this.UpdateCandidateDisplay(model, null);
		}

		public void UpdateCandidateDisplay (CandidateViewModel candidate, Material disabledMaterial) {
			this.candidateNameLabel.text = candidate.Name.ToUpper();

			// Resolve poster:
			this.poster.sprite = SpritePool.ResolveSprite("GetCharacterPosterSprite", candidate.CharacterData.CharacterAvatar);

			// Set poster material/color:
			if (ENABLE_CONTENT_LOCKING.Value && candidate.CharacterData.IsUnlockedWithAchievement && !CheckAchievement(candidate.CharacterData.AchievementName) && disabledMaterial != null) {
				// Reached only when locking is on, the character needs an achievement that is not
				// yet unlocked, and a disabled material was passed.
				this.poster.material = disabledMaterial;
				this.poster.color = DARK_GREY;
			} else {
				// Material and color are reset, because the same panel may have been dimmed for an
				// earlier candidate.
				this.poster.material = null;
				this.poster.color = Color.white;
			}
			ShowPoster();

			if (faceLeft) {
				this.poster.transform.SetXScale(-1f);
			} else {
				this.poster.transform.SetXScale(1f);
			}
		}

		/// <summary>
		/// Returns true whenever locking is off. Otherwise it scans the achievement view models for
		/// an exact name match and returns that achievement's unlocked flag. A name with no match
		/// is reported through the assertion, and if execution continues false is returned, so the
		/// content stays locked.
		/// </summary>
		private bool CheckAchievement (string achievementName) {
			if (!ENABLE_CONTENT_LOCKING.Value) {
				return true;
			}
			bool found = false;
			bool isUnlocked = false;
			var allAchievements = QuerySystem.Query<ModelCollection<AchievementViewModel>>("GetAchievementViewModel");

			foreach (var achievement in allAchievements) {
				if (achievement.Name.Equals(achievementName)) {
					isUnlocked = achievement.IsUnlocked;
					found = true;
					break;
				}
			}

			Assertion.Assert(found, "Achievement: " + achievementName + " not found! Perhaps a typo in the achievement name?");

			return isUnlocked;
		}

		/// <summary>
		/// Nothing changes while no district set is selected. Otherwise the set's small map sprite
		/// is shown. It is dimmed with the color-only material only in one-player setup, with
		/// locking on, when the set's achievement is still locked.
		/// </summary>
		public void UpdateMapDisplay (CandidateViewModel candidate) {
			string selectedDistrictSet = candidate.ParentCandidatesManager.ParentModelCenter.DistrictsManager.SelectedDistrictSet;
			if (string.IsNullOrEmpty(selectedDistrictSet)) {
				return;
			}
			IQueryRequest request = QuerySystem.Start("GetDistrictSetDataById");
			request.AddParameter("Id", selectedDistrictSet);
			var setData = QuerySystem.Complete<DistrictSetData>(request);
			if (!string.IsNullOrEmpty(selectedDistrictSet)) {
				if (string.IsNullOrEmpty(selectedDistrictSet)) {
					// Hide.
					this.map.gameObject.Deactivate();
				} else {
					// Show.
					this.map.sprite = SpritePool.ResolveSprite("GetSmallMapSprite", selectedDistrictSet);
					this.map.gameObject.Activate();
					if (candidate.ParentCandidatesManager.ParentModelCenter.SetupMode == SetupMode.OnePlayer && ENABLE_CONTENT_LOCKING.Value && setData.IsUnlockedWithAchievement && !CheckAchievement(setData.AchievementName)) {
						this.map.material = colorOnly;
						this.map.color = DARK_GREY;
					} else {
						// Reset so that a map dimmed earlier is drawn normally again.
						this.map.material = null;
						this.map.color = Color.white;
					}
				}
			}
		}

		public void UpdateEmptyStartingDistrictDisplay () {
			string candidateStartingDistrict = LocalizationCenter.GetTranslation("From");
			this.startingDistrictLabel.text = candidateStartingDistrict + "...";
		}

		/// <summary>
		/// With no starting district, the label gets the translated From text plus an ellipsis and
		/// the structure icon is hidden. With no district set selected, the display is left
		/// untouched. A set whose achievement is locked also gets the empty form. Otherwise the
		/// district data is looked up from the set id and the starting district id, and the label
		/// shows its localized name next to the district's structure icon.
		/// </summary>
		public void UpdateStartingDistrictDisplay (CandidateViewModel candidate) {
			string candidateStartingDistrict = LocalizationCenter.GetTranslation("From");

			if (string.IsNullOrEmpty(candidate.StartingDistrict)) {
				this.startingDistrictLabel.text = candidateStartingDistrict + "...";
				this.startingDistrictStructure.gameObject.Deactivate();
				return;
			}
			string selectedDistrictSet = candidate.ParentCandidatesManager.ParentModelCenter.DistrictsManager.SelectedDistrictSet;
			if (string.IsNullOrEmpty(candidate.ParentCandidatesManager.ParentModelCenter.DistrictsManager.SelectedDistrictSet)) {
				return;
			}
			IQueryRequest setDataRequest = QuerySystem.Start("GetDistrictSetDataById");
			setDataRequest.AddParameter("Id", selectedDistrictSet);
			var setData = QuerySystem.Complete<DistrictSetData>(setDataRequest);
			if (setData.IsUnlockedWithAchievement && !CheckAchievement(setData.AchievementName)) {
				this.startingDistrictLabel.text = candidateStartingDistrict + "...";
				this.startingDistrictStructure.gameObject.Deactivate();
			} else {
				DistrictData districtData = CoreUtils.GetDistrictData(selectedDistrictSet, candidate.StartingDistrict);
				this.startingDistrictLabel.text = candidateStartingDistrict + " " + districtData.LocalizedDisplayName;
				// Update display, which means the starting district image:
				this.startingDistrictStructure.gameObject.Activate();
				this.startingDistrictStructure.UpdateDisplay(districtData.Id);
			}
		}

		public void UpdatePlatformDisplays (CandidateViewModel candidate) {
			// Issue i fills platform slot i, so the candidate should have no more issues than
			// there are slots.
			for (int i = 0; i < candidate.Issues.Count; i++) {
				var issue = candidate.Issues[i];
				Assertion.AssertNotEmpty(issue.Name);

				this.platformDisplays[i].UpdateDisplay(issue.Name, issue.Value);
			}
		}

		public void UpdateStartingFundsDisplay (CandidateViewModel candidate) {
			this.startingFundsLabel.text = " <a name=\"Funds\"><quad class=\"funds\"></a> " + TextUtils.AsCommaSeparated(candidate.StartingMoney);
		}

		public void UpdateStaffDisplays (CandidateViewModel candidate) {
			// count advances only for real staff, so entries of type None leave no gaps: a list of
			// A, None, B fills slot 0 with A and slot 1 with B. Slots after the filled ones keep
			// whatever they showed before.
			int count = 0;
			for (int i = 0; i < candidate.StaffList.Count; i++) {
				var staff = candidate.StaffList[i];

				// Advance to the next.
				if (staff.Type == StaffType.None) {
					continue;
				}

				this.staffDisplays[count].UpdateDisplay(staff);
				count++;
			}
		}

		public void UpdateTraitDisplay (int index, BonusEntryData bonusData) {
			this.traitDisplays[index].UpdateDisplay(bonusData);
		}

		public void UpdateTraitsDisplay (CandidateViewModel candidate) {
			// Only as many slots as the candidate has bonuses are filled: with one bonus, slot 1
			// is left as it was.
			for (int i = 0; i < this.traitDisplays.Length; i++) {
				if (i < candidate.Bonuses.Count) {
					this.traitDisplays[i].UpdateDisplay(candidate.Bonuses[i]);
				}
			}
		}

		public void UpdateAbilityDisplay (string action) {
			this.ability.UpdateDisplay(action);
		}
	}
}
