/*
 * Drives the campaign panel, where a staff member sets a budget and picks one of a district's
 * concerns. SetStaffRequester stores the requesting token and sets its staff on the view model,
 * and the budget handler sends slider changes back through ExecuteSetBudget. A district change
 * redraws the icon, reputation bars, popularity patron row and concern displays, then updates the
 * budget slider and Go button. It then toggles the concern with the largest price reduction.
 * Execution is bracketed by before and after signals, and the aftermath plays the token's campaign
 * reaction, a reputation popup, a speech effect and the campaign-executed signal.
 */
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine;

using Common;
using Common.Utils;
using Common.Signal;
using Common.Query;

using System;

namespace Game {
	/// <summary>
	/// The view for the sortie (campaign) panel.
	/// </summary>
	public class SortieView : SortieViewViewBase {
		[SerializeField]
		private Image districtIcon;
		[SerializeField]
		private ThreeBarReputationDisplay reputationDisplay;
		[SerializeField]
		private PatronTab patronTab;
		[SerializeField]
		private Candlelight.UI.HyperText patronEffectLabel;
		/// <summary>
		/// Concern displays and toggles are paired by index with the district's concerns, so entry
		/// i of each belongs to concern i.
		/// </summary>
		[SerializeField]
		private ConcernDisplay[] concernDisplays;
		[SerializeField]
		private StaffActionBudgetHandler budgetHandler;
		[SerializeField]
		private Button goButton;
        [SerializeField]
        private Toggle[] concernToggles;
        [SerializeField]
        private Text reputationChangeLabel;

		/// <summary>
		/// Token that opened the panel. BudgetChanged skips the Go button update until it is set,
		/// and DoSortieExecuted passes it to ShowResult.
		/// </summary>
		private StaffTokenView staffRequester;

        /// <summary>
        /// Unfloored value behind the Budget property.
        /// </summary>
        private float valueHolder;

        private const string TO = "To";

        private static readonly IntGameVariable CAMPAIGN_TEXT_COUNT = new IntGameVariable(
            "CampaignTextCount"
        );

        override public void Awake() {
			base.Awake();

			Assertion.AssertNotNull(districtIcon);
			Assertion.AssertNotNull(reputationDisplay);
			Assertion.AssertNotNull(patronTab);
			Assertion.AssertNotNull(patronEffectLabel);

			Assertion.Assert(concernDisplays.Length > 0);

			Assertion.AssertNotNull(budgetHandler);
			Assertion.AssertNotNull(goButton);

			Assertion.AssertNotNull(concernToggles.Length > 1);

			Assertion.AssertNotNull(reputationChangeLabel);

			// Every budget the handler produces is forwarded to the view model.
			budgetHandler.SetBudgetSetter((int budget) => {
				ExecuteSetBudget(budget);
			});
		}
		
		public void SetStaffRequester (StaffTokenView staffRequester) {
			this.staffRequester = staffRequester;

			Assertion.AssertNotNull(this.staffRequester);

			ExecuteSetStaff(this.staffRequester.Staff);
        }

		/// <summary>
		/// Occurs when the staff budget slider value changes
		/// </summary>
		override public void BudgetChanged (int value) {
			// The slider view is updated even before a requester exists.
			budgetHandler.UpdateView(value);

			if (staffRequester == null) {
				return;
			}

			UpdateGoButton(staffRequester.Staff);
		}

        public float Budget {
            get {
                return valueHolder;
            }
            set {
                // Stores the float as given but sends its floor, so 2.7 is kept as 2.7 and set as
                // a budget of 2.
                valueHolder = value * 1.0f;

                ExecuteSetBudget(Mathf.FloorToInt(valueHolder));
            }
        }

        /// <summary>
        /// Occurs whenever the district is changed
        /// </summary>
        override public void DistrictChanged (DistrictViewModel district) {
			base.DistrictChanged(district);

			if (district == null) {
				return;
			}

			districtIcon.sprite = SpritePool.ResolveSprite("GetSmallDistrictIconSprite", district.Identifier);

			UpdateReputationRow(district);
			UpdatePatronRow(district);
			UpdateConcernDisplays(district);

			UpdateBudgetDisplay(Sortie.Staff);

			RetoggleBetterConcern();
		}

		private void UpdateReputationRow (DistrictViewModel district) {
			// Reads the first two entries of the reputation collection and draws them against the
			// district population.
			int reputation1 = district.ReputationCollection[0].Value;
			int reputation2 = district.ReputationCollection[1].Value;

			reputationDisplay.UpdateDisplay(
				reputation1, reputation2, 
				district.Population
			);
        }

		private void UpdatePatronRow (DistrictViewModel district) {
			PatronViewModel patron = district.FindPatronByType(PatronType.Popularity);

			patronTab.UpdateDisplay(patron, Sortie.Staff.ParentCandidate.Identifier);

			patronEffectLabel.text = PatronUtils.ResolveEffectText(
				district, PatronType.Popularity, Sortie.Staff.ParentCandidate.Identifier
			);
		}

		private void UpdateConcernDisplays (DistrictViewModel district) {
			for (int i = 0; i < district.Concerns.Count; ++i) {
				// Each display shows its concern together with whether its paired toggle is on.
				concernDisplays[i].UpdateDisplay(district.Concerns[i], concernToggles[i].isOn);
			}
		}

        /// <summary>
        /// Toggles the concern with the greatest sorties impact
        /// </summary>
        private void RetoggleBetterConcern() {
            // Tracks the concern with the largest reduction; the strict comparison keeps the
            // earlier concern on a tie.
            float highest = float.MinValue;

            int highestIndex = int.MinValue;
            
            CandidateViewModel candidate = Sortie.Staff.ParentCandidate;

            DistrictViewModel district = Sortie.District;

            for (int i = 0; i < district.Concerns.Count; ++i) {
                float bestCase = SortieController.ComputeVoterPriceMultiplierReduction(
                    district,
                    candidate,
                    district.Concerns[i].Name
                );

                if (bestCase > highest) {
                    highest = bestCase;
                    highestIndex = i;
                }
            }

            Retoggle(concernToggles[highestIndex]);
        }

		private static void Retoggle(Toggle toggle) {
            // Switching the toggle off and then on makes it report a change even if it was already
            // on, because Unity's Toggle notifies listeners only when its value changes.
            toggle.isOn = false;
            toggle.isOn = true;
        }

        private void UpdateBudgetDisplay(StaffViewModel staff) {
			budgetHandler.UpdateBudgetSlider(staff);

			UpdateGoButton(staff);
		}

		private void UpdateGoButton(StaffViewModel staff) {
			DistrictViewModel district = Sortie.District;

			ReputationViewModel reputation = district.FindReputation(staff.ParentCandidate.Identifier);

			// There is room to gain reputation only while it is below the population; when the two
			// are equal, the district counts as full.
			bool hasPopulation = reputation.Value < district.Population;

			bool enabled = budgetHandler.Budget > 0 && hasPopulation;

			goButton.interactable = enabled;

			HoverTextDispatcher hoverText = goButton.GetComponent<HoverTextDispatcher>();

			// The hover text explains the first failing check, with an empty budget reported
			// before full reputation.
			if (enabled) {
				hoverText.ExplicitText = string.Empty;
			} else {
				if (budgetHandler.Budget <= 0) {
					string youNeedToBudget = LocalizationCenter.GetTranslation("YouNeedToBudget");

					hoverText.ExplicitText = youNeedToBudget;
				} else {
					string xIsFull = LocalizationCenter.GetTranslation("XIsFull");

					string reputationString = LocalizationCenter.GetTranslation("Reputation");

					// The XIsFull template takes the translated word for Reputation as its
					// argument.
					string finalString = string.Format(xIsFull, reputationString);

					hoverText.ExplicitText = finalString;
				}
			}
		}

		public bool ToggleConcern1 {
			set {
                // Only switching a concern on selects it; switching it off still redraws the
                // displays so they follow the toggles.
                if (value) {
					ExecuteSetConcern(Sortie.District.Concerns[0].Name);
				}

                UpdateConcernDisplays(Sortie.District);
            }
		}

        public bool ToggleConcern2 {
			set {
                if (value) {
					ExecuteSetConcern(Sortie.District.Concerns[1].Name);
                }

                UpdateConcernDisplays(Sortie.District);
            }
		}

        /// <summary>
        /// Occurs when max reputation changed
        /// </summary>
        override public void MaxReputationChangeChanged(int maxReputationChange) {
			// Shows the range as a plus sign and the minimum, the translated To, then the maximum,
			// with both amounts comma-separated.
			reputationChangeLabel.text = string.Format("+{0} {1} {2}",
				TextUtils.AsCommaSeparated(Sortie.MinReputationChange),
				LocalizationCenter.GetTranslation(TO),
				TextUtils.AsCommaSeparated(maxReputationChange)
			);
		}

        /// <summary>
        /// Occurs when a sortie is confirmed and commenced
        /// </summary>
        override public void ExecuteDoSortie() {
			// Signals tagged Campaign bracket the base execution with the candidate and district.
			CoreUtils.DispatchExecutionSignal(GameSignals.BEFORE_ACTION_EXECUTION, "Campaign", 
				Sortie.Staff.ParentCandidate, Sortie.District
			);

			base.ExecuteDoSortie();

			CoreUtils.DispatchExecutionSignal(GameSignals.AFTER_ACTION_EXECUTION, "Campaign", 
				Sortie.Staff.ParentCandidate, Sortie.District
			);
		}

        /// <summary>
        /// Occurs when a sortie has been completed and finished
        /// </summary>
        override public void DoSortieExecuted() {
			GameSignals.TOGGLE_OFF_CAMPAIGN.Dispatch();
			GameSignals.OPEN_ACTIONS_PANEL_NO_PARAMETERS.Dispatch();
			
			ShowResult(Sortie, staffRequester);
		}

        /// <summary>
        /// Commences post-game display and logic
        /// </summary>
        public static void ShowResult(SortieViewModel sortie, StaffTokenView staffView) {
			// Plays the staff token's campaign reaction before the popup.
			staffView.Campaign();

            Signal signal = GameSignals.SHOW_REPUTATION_RESULT;

			// SHOW_REPUTATION_RESULT is shared, so stale parameters are cleared first.
			signal.ClearParameters();

			signal.AddParameter("StaffViewModel", staffView.Staff);
			signal.AddParameter("WorldPosition", staffView.WorldPosition);
			signal.AddParameter("District", sortie.District);
			signal.AddParameter("ReputationChange", sortie.ReputationChange);
			signal.AddParameter("AutoRecycle", true);

            // Picks a flavor line whose index stays below CAMPAIGN_TEXT_COUNT; that line is a
            // format string that receives the candidate's name.
            int index = UnityEngine.Random.Range(0, CAMPAIGN_TEXT_COUNT.Value);

            string text = LocalizationCenter.GetTranslation($"CampaignText/CampaignText{index}");

            string name = staffView.Staff.ParentCandidate.Name;

            signal.AddParameter("Text", string.Format(text, name));

            signal.Dispatch();

            Signal effectSignal = GameSignals.PLAY_ONE_SHOT_EFFECT;

            effectSignal.ClearParameters();

            effectSignal.AddParameter("Name", "FabricateSpeech");
            effectSignal.AddParameter("ParentTransform", staffView.WorldTransform);

            effectSignal.Dispatch();

            // Sent last, after the popup and effect signals.
            GameSignals.CAMPAIGN_EXECUTED.Dispatch();
        }
    }
}
