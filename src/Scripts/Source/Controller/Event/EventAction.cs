/*
 * Base class for scripted event effects. A caller sets CurrentCandidate, Container and, where
 * needed, notificationCenterController, checks CanExecute, then calls Execute.
 * GenerateEffectLabel, GetIconSprite and GetIconHoverText supply display data and return null
 * unless overridden.
 */
using Common;
using Common.Query;
using Common.Signal;
using UnityEngine;

namespace Game {
	public abstract class EventAction {
		
		private IGameContainer container;
		private CandidateViewModel currentCandidate;

		public NotificationCenterController notificationCenterController { get; set; }

		public CandidateViewModel CurrentCandidate {
			get {
				return currentCandidate;
			}
			set {
				currentCandidate = value;
			}
		}
		
		public IGameContainer Container {
			get {
				return container;
			}
			set {
				container = value;
			}
		}

		public EventAction () {
		}

		/// <summary>
		/// Tests if the action can be executed.
		/// </summary>
		/// <returns><c>true</c>, if the action can execute, <c>false</c> otherwise.</returns>
		public abstract bool CanExecute (out string reason);

		/// <summary>
		/// Applies the effect. Subclasses read CurrentCandidate here, so it must be set before this
		/// call.
		/// </summary>
		public abstract void Execute ();

		/// <summary>
		/// Posts an event notification under the current candidate's name and avatar;
		/// notificationCenterController must be set first.
		/// </summary>
		protected void AddNotification(string districtId, string notifText) {
			notificationCenterController.AddNotification (
				null, CurrentCandidate.Name, CurrentCandidate.CharacterAvatar, districtId, notifText, NotificationType.Event);
		}

		public virtual string GenerateEffectLabel () {
			return null;
		}

		public virtual Sprite GetIconSprite () {
			return null;
		}

		public virtual string GetIconHoverText () {
			return null;
		}

	}

}
