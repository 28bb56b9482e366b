namespace Common.Fsm {
	/// <summary>
	/// Something a state does: called when the state is entered, every update while it is current, and when it is left.
	/// </summary>
	public interface FsmAction {
		FsmState GetOwner();

		void OnEnter();

		void OnUpdate();

		void OnExit();
	}
}
