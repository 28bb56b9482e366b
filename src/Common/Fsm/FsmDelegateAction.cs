/*
 * An FSM action whose enter, update and exit behavior comes from delegates supplied at
 * construction. Each delegate is called with the owning state, so it can, for example, send events
 * through it.
 */
namespace Common.Fsm {
	// Any of the routines may be null.
	public class FsmDelegateAction : FsmActionAdapter {
		/// <summary>
		/// Receives the state the action belongs to.
		/// </summary>
		public delegate void FsmActionRoutine(FsmState owner);

		private readonly FsmActionRoutine onEnterRoutine;
		private readonly FsmActionRoutine onUpdateRoutine;
		private readonly FsmActionRoutine onExitRoutine;

		/// <summary>
		/// Shorthand for an action that only does something on entry.
		/// </summary>
		public FsmDelegateAction(FsmState owner, FsmActionRoutine onEnterRoutine) : this(owner, onEnterRoutine, null, null) {
		}

		public FsmDelegateAction(FsmState owner, FsmActionRoutine onEnterRoutine, FsmActionRoutine onUpdateRoutine, FsmActionRoutine onExitRoutine = null) : base(owner) {
			this.onEnterRoutine = onEnterRoutine;
			this.onUpdateRoutine = onUpdateRoutine;
			this.onExitRoutine = onExitRoutine;
		}

		public override void OnEnter() {
			// Null routines are skipped, so only the supplied phases do anything.
			if(this.onEnterRoutine != null) {
				this.onEnterRoutine(GetOwner());
			}
		}

		public override void OnUpdate() {
			if(this.onUpdateRoutine != null) {
				this.onUpdateRoutine(GetOwner());
			}
		}

		public override void OnExit() {
			if(this.onExitRoutine != null) {
				this.onExitRoutine(GetOwner());
			}
		}
	}
}
