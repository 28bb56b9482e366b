/*
 * Keeps the end-turn and open-event buttons in step with game signals. Disable requests are
 * counted, so both buttons stay locked until each one has been matched by an enable. An
 * EndTurnEventChecker tracks whether an event is waiting for a choice. Each signal handler updates
 * that state and then calls UpdateButtonStates, which lets at most one of the two buttons be
 * usable at a time.
 */
using UnityEngine;
using UnityEngine.UI;
using Common;


namespace Game
{
	public class EndTurnHandler : MonoBehaviour
	{
		[SerializeField]
		Button endTurnButton;
		[SerializeField]
		Button openEventButton;
		[SerializeField]
		HoverTextDispatcher hoverDispatcher;


		/// <summary>
		/// Outstanding DISABLE_END_TURN requests not yet matched by ENABLE_END_TURN. Example: two
		/// disables and one enable leave 1, so both buttons stay locked.
		/// </summary>
		int counter;

		EndTurnEventChecker eventChecker = new EndTurnEventChecker();

		public EndTurnHandler()
		{
		}

		void Awake()
		{
			Assertion.AssertNotNull(this.endTurnButton);
			Assertion.AssertNotNull(this.openEventButton);
			Assertion.AssertNotNull(this.hoverDispatcher);

			counter = 0;

			GameSignals.BEGIN_SETUP.AddListener(this.Restart);
			GameSignals.ENABLE_END_TURN.AddListener(this.Enable);
			GameSignals.DISABLE_END_TURN.AddListener(this.Disable);

			GameSignals.SHOW_EVENT_BUTTON.AddListener(this.OnEventStarted);
			GameSignals.HIDE_EVENT_BUTTON.AddListener(this.OnEventDone);
			GameSignals.ENABLE_EVENT_BUTTON.AddListener(this.OnEventButtonEnable);
			GameSignals.DISABLE_EVENT_BUTTON.AddListener(this.OnEventButtonDisable);

			GameSignals.END_TURN_REQUESTED.AddListener(this.OnTurnEnded);

		}

		private void OnDestroy()
		{
			GameSignals.BEGIN_SETUP.RemoveListener(this.Restart);
			GameSignals.ENABLE_END_TURN.RemoveListener(this.Enable);
			GameSignals.DISABLE_END_TURN.RemoveListener(this.Disable);

			GameSignals.SHOW_EVENT_BUTTON.RemoveListener(this.OnEventStarted);
			GameSignals.HIDE_EVENT_BUTTON.RemoveListener(this.OnEventDone);
			GameSignals.ENABLE_EVENT_BUTTON.RemoveListener(this.OnEventButtonEnable);
			GameSignals.DISABLE_EVENT_BUTTON.RemoveListener(this.OnEventButtonDisable);

			GameSignals.END_TURN_REQUESTED.RemoveListener(this.OnTurnEnded);
		}

		/// <summary>
		/// Resets the event tracker for a new setup; the disable counter is left as it is.
		/// </summary>
		private void Restart(Common.Signal.ISignalParameters parameters)
		{
			this.eventChecker.Restart();
			this.UpdateButtonStates();
		}

		private void Enable(Common.Signal.ISignalParameters parameters)
		{
			this.counter--;
			// An enable without a prior disable would drive the counter below zero.
			Assertion.Assert(this.counter >= 0);
			this.UpdateButtonStates();
		}

		private void Disable(Common.Signal.ISignalParameters parameters)
		{
			this.counter++;
			this.UpdateButtonStates();
		}

		private void OnEventButtonEnable(Common.Signal.ISignalParameters parameters)
		{
			// Sets interactability directly without consulting the counter; visibility still
			// follows whether an event is open.
			this.openEventButton.interactable = true;
			this.openEventButton.gameObject.SetActive(eventChecker.HasOpenedEvent);
		}

		private void OnEventButtonDisable(Common.Signal.ISignalParameters parameters)
		{
			this.openEventButton.interactable = false;
			this.openEventButton.gameObject.SetActive(eventChecker.HasOpenedEvent);
		}

		private void UpdateButtonStates()
		{
			// we can't dispatch events if we already have a pending event.
			// (it results in us breaking the election because end turn is inadvertently pressed.
			bool canEndTurn = this.counter <= 0 && eventChecker.HasOpenedEvent == false;
			this.endTurnButton.interactable = canEndTurn;

			// The two conditions differ only in the open-event test, so the end-turn and
			// open-event buttons are never usable at the same time.
			bool canOpenEvent = this.counter <= 0 && eventChecker.HasOpenedEvent == true;
			this.openEventButton.interactable = canOpenEvent;
			this.openEventButton.gameObject.SetActive(canOpenEvent);

		}
		/// <summary>
		/// When Event panel is opened in the election ui.
		/// </summary>
		/// <param name="parameters">Parameters.</param>
		private void OnEventStarted(Common.Signal.ISignalParameters parameters)
		{
			eventChecker.NotifyEventOpened();
			this.UpdateButtonStates();
		}

		private void OnEventDone(Common.Signal.ISignalParameters parameters)
		{
			eventChecker.NotifyEventChoiceChosen();
			this.UpdateButtonStates();
		}

		/// <summary>
		/// Takes the tracker from EventDone back to NoEvent, so End Turn can unlock again.
		/// </summary>
		private void OnTurnEnded(Common.Signal.ISignalParameters parameters)
		{
			eventChecker.NotifyTurnEnded();
			this.UpdateButtonStates();
		}
	}
}
