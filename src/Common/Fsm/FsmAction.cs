namespace Common.Fsm {
	// Called when the state is entered, every update while it is current, and when it is left.
	public interface FsmAction {
		FsmState GetOwner();

		void OnEnter();

		void OnUpdate();

		void OnExit();
	}
}
