/*
 * Holds an input lock layer exactly while its FSM state is active, pushing on enter and popping on
 * exit.
 */
using Common.Fsm;
using Common.Fsm.Action;

namespace Game
{
	public class PushPopLockLayer : FsmActionAdapter
	{
		public PushPopLockLayer (FsmState owner) : base(owner)
		{
		}

		public override void OnEnter ()
		{
			InputLayerUtils.PushLockLayer ();
		}

		public override void OnExit ()
		{
			InputLayerUtils.PopLockLayer();
		}
	}
}
