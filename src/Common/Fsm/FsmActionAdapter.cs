namespace Common.Fsm {
	// Does nothing by default; subclasses override what they need.
	public abstract class FsmActionAdapter : FsmAction {
		private readonly FsmState owner;

		protected FsmActionAdapter(FsmState owner) {
			this.owner = owner;
		}

		public FsmState GetOwner() {
			return this.owner;
		}

		public virtual void OnEnter() {
		}

		public virtual void OnUpdate() {
		}

		public virtual void OnExit() {
		}
	}
}
