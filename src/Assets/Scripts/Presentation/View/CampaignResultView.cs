/*
 * Shows one campaign result: the staff avatar, the action text, and a concern bar that animates
 * from the old value to the new one before the view removes itself. Init sets the data, derives
 * the start value as the current value minus the change, and starts the state machine. The machine
 * runs AnimateBar, then WaitBeforeKill for a fixed duration, then Done, which kills the SwarmItem.
 * Update ticks the machine, and bar progress comes from a CountdownTimer on the named time
 * reference. The state machine is built in Awake, so Init must come after it.
 */
using UnityEngine;
using UnityEngine.UI;
using Common.Fsm;
using Common.Fsm.Action;

namespace Game
{
	public class CampaignResultView : MonoBehaviour
	{
		// Items
		[SerializeField]
		private IconDisplay staffDisplay;

		[SerializeField]
		private Text actionText;

		[SerializeField]
		private ConcernActionPanelDisplay concernDisplay;

		// Text
		[SerializeField]
		private Text increaseLabel;

		// Variables
		[SerializeField]
		private string timeReferenceName = "WorldTime";

		[SerializeField]
		private float barSpeed = 25.0f;

		[SerializeField]
		private float waitBeforeKillDuration = 2.0f;

		// Helpers
		private Common.Fsm.Fsm fsm;
		private SwarmItem swarm;
		private CountdownTimer timer;

		// Data
		private int concernValueFrom;
		private int concernValueTo;

		// States
		private const string ANIMATE_BAR = "AnimateBar";
		private const string FINISHED = "Finished";

		private void Awake ()
		{
			// Check components
			Assertion.AssertNotNull (staffDisplay);
			Assertion.AssertNotNull (actionText);
			Assertion.AssertNotNull (concernDisplay);
			Assertion.AssertNotNull (increaseLabel);

			swarm = GetComponent<SwarmItem> ();
			Assertion.AssertNotNull (swarm);

			// Its duration is reset each time AnimateBar is entered.
			timer = new CountdownTimer (1.0f, timeReferenceName);

			PrepareFsm ();
		}

		private void PrepareFsm ()
		{
			fsm = new Common.Fsm.Fsm (gameObject.name + ".SortieResultView");
			var animateBar = fsm.AddState (ANIMATE_BAR);
			var waitBeforeKill = fsm.AddState ("WaitBeforeKill");
			var done = fsm.AddState ("Done");

			// Prepare initial bar level and timer
			animateBar.AddAction (new FsmDelegateAction (animateBar, delegate(FsmState owner)
			{
				// Speed is concern / 25s
				var barSpeed = Mathf.Abs(concernValueTo - concernValueFrom) / this.barSpeed;

				// Reset timer
				timer.Reset(barSpeed);

				UpdateConcernBar(concernValueFrom);
			}, UpdateBarAnimation));

			// Wait a bit before killing the display
			var waitAction = new TimedWaitAction (waitBeforeKill, timeReferenceName, FINISHED);
			waitAction.Init (waitBeforeKillDuration);
			waitBeforeKill.AddAction (waitAction);

			// Swarm toggle off
			done.AddAction(new FsmDelegateAction(done, delegate(FsmState owner)
			{
				swarm.Kill();
			}));

			// State changers
			animateBar.AddTransition (FINISHED, waitBeforeKill);
			waitBeforeKill.AddTransition (FINISHED, done);
		}

		private void UpdateBarAnimation (FsmState owner)
		{
			timer.Update ();

			// If done, proceed
			if (timer.HasElapsed())
			{
				UpdateConcernBar(concernValueTo);
				owner.SendEvent (FINISHED);
				return;
			}

			// Low to high bar animation
			var concern = (int)Mathf.Lerp(concernValueFrom, concernValueTo, timer.GetRatio());
			UpdateConcernBar (concern);
		}

		private void UpdateConcernBar (int concernValue)
		{
			concernDisplay.UpdateConcernValue (concernValue);
			// Bar fill is the value over 100, so 65 fills 0.65.
			concernDisplay.UpdateBar (concernValue / 100.0f);
		}

		public void Init (string concernName, int currentConcernValue, int concernValueChange, string text, string staffAvatar)
		{
			staffDisplay.UpdateDisplay (staffAvatar);
			actionText.text = text;
			concernDisplay.UpdateConcernIcon (concernName);

			// Display plays animation between concernValueFrom and concernValueTo
			concernValueTo = currentConcernValue;
			// currentConcernValue is the value after the change, so 65 with a change of +25
			// animates from 40.
			concernValueFrom = concernValueTo - concernValueChange;

			// Non-negative changes get an explicit plus sign; negative ones already carry their
			// minus from ToString.
			if (concernValueChange >= 0)
			{
				increaseLabel.text = "+" + concernValueChange;
			}
			else
			{
				increaseLabel.text = concernValueChange.ToString();
			}

			// Begin animation
			fsm.Start (ANIMATE_BAR);
		}

		private void Update ()
		{
			// Update the FSM
			fsm.Update ();
		}
	}

	/// <summary>
	/// Shows one action's icon, hover text id and localized description, or a placeholder when
	/// empty.
	/// </summary>
	internal class AbilityDisplay : MonoBehaviour
	{
		[SerializeField]
		private Image icon;

		[SerializeField]
		private HoverTextDispatcher hoverText;

		[SerializeField]
		private Text description;

		private void Awake ()
		{
			Assertion.AssertNotNull (icon);
			Assertion.AssertNotNull (hoverText);
			Assertion.AssertNotNull (description);
		}

		public void DisplayAsEmpty ()
		{
			icon.sprite = SpritePool.ResolveUnknownSprite ();
			// The empty state sets the hover text id to null, while UpdateDisplay sets it to the
			// action id.
			hoverText.TextId = null;
			description.text = "...";
		}

		public void UpdateDisplay (string action)
		{
			icon.sprite = SpritePool.ResolveSprite ("GetActionSprite", action);
			hoverText.TextId = action;
			// The term is ActionDescriptions/, then the action, then Description, so Rally gives
			// ActionDescriptions/RallyDescription.
			description.text = LocalizationCenter.GetTranslation(string.Format("ActionDescriptions/{0}Description", action));
		}
	}
}
