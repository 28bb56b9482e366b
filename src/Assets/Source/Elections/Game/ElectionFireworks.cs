/*
 * Launches a burst of fireworks when the election is won. A small state machine cycles through
 * FireMore, Fire and Wait: each Fire spawns one pooled firework and counts it, Wait pauses for
 * waitDuration, and once fireworkIndex reaches fireworkCount the machine returns to Idle, which
 * resets the count. With the defaults, ten fireworks go off half a second apart. Update must keep
 * ticking the machine for the timed wait to end.
 */
using UnityEngine;
using Common;
using Common.Fsm;
using Common.Fsm.Action;
using Common.Signal;

namespace Game
{
	class ElectionFireworks : MonoBehaviour
	{
		[SerializeField]
		PrefabManager fireworkPool;
		[SerializeField]
		int fireworkCount = 10;
		[SerializeField]
		float waitDuration = 0.5f;

		Fsm fsm;
		const string IDLE = "Idle";
		const string PLAY = "Play";
		const string YES = "Yes";
		const string NO = "No";
		const string FINISHED = "Finished";

		/// <summary>
		/// Number of fireworks fired so far in the current burst.
		/// </summary>
		int fireworkIndex;
		
		private void Awake()
		{
			Assertion.AssertNotNull(fireworkPool);

			this.PrepareFsm();

			GameSignals.ELECTION_WON.AddListener(this.Play);
		}

		private void OnDestroy()
		{
			GameSignals.ELECTION_WON.RemoveListener(this.Play);
		}

		private void Play(ISignalParameters parameters)
		{
			this.fsm.SendEvent(PLAY);
		}
		
		private void PrepareFsm()
		{
			this.fsm = new Fsm(name: "ElectionFireworks");
			var idle = this.fsm.AddState(IDLE);
			var fireMore = this.fsm.AddState(name: "FireMore");
			var fire = this.fsm.AddState("Fire");
			var wait = this.fsm.AddState("Wait");
			
			
			idle.AddAction(new FsmDelegateAction(idle, (owner) =>
			{
				this.fireworkIndex = 0;
			}));
			
			fireMore.AddAction(new FsmDelegateAction(fireMore, (owner) =>
			{
				// The check runs before firing, so a fireworkCount of 0 goes straight back to Idle
				// and fires nothing.
				if (this.fireworkIndex < this.fireworkCount)
				{
					owner.SendEvent(YES);
				}
				else
				{
					owner.SendEvent(NO);
				}
			}));
			
			fire.AddAction(new FsmDelegateAction(fire, (owner) => 
			{
				this.Fire();
				this.fireworkIndex++;
				owner.SendEvent(FINISHED);
			}));
			
			// Sends FINISHED after waitDuration, which is read once here, so later changes to
			// waitDuration do not affect this machine.
			var timedWait = new TimedWaitAction(wait, "SystemTime", FINISHED);
			timedWait.Init(this.waitDuration);
			wait.AddAction(timedWait);
			
			
			
			idle.AddTransition(PLAY, fireMore);
			fireMore.AddTransition(YES, fire);
			fireMore.AddTransition(NO, idle);
			fire.AddTransition(FINISHED, wait);
			wait.AddTransition(FINISHED, fireMore);
			
			this.fsm.Start(IDLE);
		}
		
		private void Fire()
		{
			// Random.Range with ints excludes the upper bound, so every pool index from 0 to
			// PrefabCount - 1 can be picked.
			int index = Random.Range(0, this.fireworkPool.PrefabCount);
			var copy = this.fireworkPool.Request(index);
			// A point within 0.75 units of the world origin; assigning the Vector2 to the position
			// leaves z at 0.
			var xy = Random.insideUnitCircle * 0.75f;
			copy.transform.position = xy;
			copy.GetComponent<TimedRecycle>().Begin();
			copy.GetComponent<ParticleSystem>().Play();
		}
		
		private void Update()
		{
			this.fsm.Update();
		}
	}
}
