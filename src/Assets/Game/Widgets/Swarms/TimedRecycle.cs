using Common;
using Common.Fsm;
using UnityEngine;

namespace Game
{
	/// <summary>
	/// Kills its swarm item (puts it back in its pool) once the duration has passed after Begin().
	/// Counted in the frame loop on the named time reference.
	/// </summary>
	[RequireComponent(typeof(SwarmItem))]
	public class TimedRecycle : MonoBehaviour
	{
		[SerializeField]
		private float duration = 1.0f;

		[SerializeField]
		private string timeReferenceName = "SystemTime";

		private CountdownTimer timer;
		private SwarmItem swarm;
		private bool running;

		private void Awake()
		{
			swarm = GetComponent<SwarmItem>();
			Assertion.AssertNotNull(swarm);

			timer = new CountdownTimer(duration, timeReferenceName);
		}

		public void Begin()
		{
			timer.Reset(duration);
			running = true;
		}

		public void Stop()
		{
			running = false;
		}

		private void Update()
		{
			if (!running)
			{
				return;
			}

			timer.Update();
			if (timer.HasElapsed())
			{
				running = false;
				swarm.Kill();
			}
		}
	}
}
