/*
 * Holds a state machine state until a district row's bars stop updating, then sends the configured
 * event. It checks on entry and on every update, so an idle row moves on at once. With a null or
 * empty event it never sends anything.
 */
using System;
using UnityEngine;
using Common.Fsm;

namespace Game
{
	class WaitUpdatingElectionDistrictRow : FsmActionAdapter
	{
		ElectionDistrictRow row;
		string eventOnDone;

		public WaitUpdatingElectionDistrictRow(FsmState owner) : base(owner) 
		{

		}

		public void Init(ElectionDistrictRow row, string eventOnDone)
		{
			this.row = row;
			this.eventOnDone = eventOnDone;
		}

		public override void OnEnter() 
		{
			this.Check();
		}
		
		public override void OnUpdate() 
		{
			this.Check();
		}

		private void Check() 
		{
			if (this.row.IsUpdating() == false && String.IsNullOrEmpty(this.eventOnDone) == false) 
			{
				GetOwner().SendEvent(this.eventOnDone);
			}
		}
	}
}
