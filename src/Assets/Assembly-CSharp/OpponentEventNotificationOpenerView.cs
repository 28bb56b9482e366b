/*
 * Serves as the small clickable opener for an opponent-deal notification, pooled through a
 * required SwarmItem. Awake hands the opener behaviour two callbacks. Each callback broadcasts the
 * bound view model over a shared game signal: one asks for the details window and the other
 * removes the notification. Init then fills the hover text and starts the behaviour, so the model
 * must be bound before Init runs.
 */
using Common;
using Common.Fsm;
using Common.Signal;
using UnityEngine;

[RequireComponent(typeof(SwarmItem))]
public class OpponentEventNotificationOpenerView : OpponentEventNotificationOpenerViewViewBase, Initializable, IRecyclable {
	[SerializeField]
	private Game.NotificationOpenerBehaviour behaviour;
	[SerializeField]
	private Game.HoverTextDispatcher hover;

	private SwarmItem swarm;

	private const string BASE_HOVER_TEXT = "CandidateMadeADeal";

	public override void Awake() {
		base.Awake();
		Assertion.AssertNotNull(behaviour);
		behaviour.Init(ShowDetails, RemoveNotification);
		Assertion.AssertNotNull(hover);

		swarm = GetComponent<SwarmItem>();
		Assertion.AssertNotNull(swarm);
	}

	void ShowDetails() {
		Signal signal = Game.GameSignals.SHOW_OPPONENT_EVENT_NOTIFICATION_DETAILS;
		// Signals are shared static objects, so leftover parameters from an earlier dispatch are
		// cleared first. The parameter key must match the one the detail view reads.
		signal.ClearParameters();
		signal.AddParameter("OpponentEventNotificationViewModel", OpponentEventNotification);
		signal.Dispatch();
	}

	void RemoveNotification() {
		Signal signal = Game.GameSignals.REMOVE_OPPONENT_EVENT_NOTIFICATION;
		signal.ClearParameters();
		signal.AddParameter("OpponentEventNotificationViewModel", OpponentEventNotification);
		signal.Dispatch();
	}

    public void Init() {
        try {
            DistrictViewModel districtModel = Game.CoreUtils.GetDistrictViewModel(OpponentEventNotification.DistrictId);
            CandidateViewModel candidateModel = Game.CoreUtils.GetCandidateViewModel(OpponentEventNotification.CandidateId);

            // The localized text is a format string: {0} receives the candidate name and {1} the
            // district's localized name.
            string hovertext = Game.LocalizationCenter.GetTranslation(BASE_HOVER_TEXT);
            hover.ExplicitText = string.Format(hovertext, candidateModel.Name, districtModel.LocalizedName);
            behaviour.Begin();
        } catch (System.Exception e) {
            Common.Logger.Logger.GetInstance().Log(e.Message);
        }
    }

	public void Recycle() {
		swarm.Recycle();
	}

}
