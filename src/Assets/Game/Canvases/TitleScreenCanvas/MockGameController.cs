/*
 * Runs an endless demo match on the title screen: two teams of staff tokens take turns, and each
 * member, in shuffled order, moves to a random neighbouring district with room, plays a random
 * action clip, then rests. The loop is a five-state Fsm built in Awake and ticked from Update.
 * States hand control on by sending events, and currentTeam and currentIndex are the shared state
 * they read and advance. Districts track which slots are taken, so each move reserves a slot in
 * the target before it releases the old one.
 */
using System;
using UnityEngine;
using Common.Fsm;
using Common.Fsm.Action;

namespace Game
{
	internal class MockGameController : MonoBehaviour
	{
		[SerializeField]
		private float movementSpeed = 1f;
		[SerializeField]
		private float actDuration = 3f;
		[SerializeField]
		private MockGameStaff[] blueTeamAvatars;
		[SerializeField]
		private MockGameStaff[] redTeamAvatars;
		[SerializeField]
		private MockGameDistrict[] districts;

		/// <summary>
		/// Pool for the Act state; Random.Range with int bounds excludes the upper bound, so
		/// indices 0 through 5 cover all six clips.
		/// </summary>
		private static readonly StaffAnimClip[] ACTION_CLIPS = new StaffAnimClip[]
		{
			StaffAnimClip.ACTION,
			StaffAnimClip.BLOCKADE,
			StaffAnimClip.BRIBE,
			StaffAnimClip.CAMPAIGN,
			StaffAnimClip.RALLY,
			StaffAnimClip.THREATEN,
		};

		private Fsm fsm = new Fsm("MockGameController");
		/// <summary>
		/// Null until the first SwitchTurn. Null is not the blue array, so the first turn goes to
		/// the blue team.
		/// </summary>
		private MockGameStaff[] currentTeam;
		/// <summary>
		/// Position in currentTeam of the member taking its step; SwitchTurn resets it to 0 and
		/// Wait advances it.
		/// </summary>
		private int currentIndex;

		private const string SWITCH_TURN = "SwitchTurn";
		private const string YES = "Yes";
		private const string NO = "No";
		private const string FINISHED = "Finished";

		private MockGameStaff CurrentStaff
		{
			get { return currentTeam[currentIndex]; }
		}

		private void Awake()
		{
			PrepareFsm();
		}

		/// <summary>
		/// Awake has already built the state graph. The teams are placed before the Fsm starts
		/// because PrepareMove asserts that every staff member already has a district.
		/// </summary>
		private void Start()
		{
			SetToRandomDistrict();
			fsm.Start(SWITCH_TURN);
		}

		private void PrepareFsm()
		{
			FsmState switchTurnState = fsm.AddState(SWITCH_TURN);
			FsmState hasMoreState = fsm.AddState("HasMore");
			FsmState moveState = fsm.AddState("Move");
			FsmState actState = fsm.AddState("Act");
			FsmState waitState = fsm.AddState("Wait");

			switchTurnState.AddAction(new FsmDelegateAction(switchTurnState, delegate(FsmState owner)
			{
				if (currentTeam == blueTeamAvatars)
				{
					currentTeam = redTeamAvatars;
				}
				else
				{
					currentTeam = blueTeamAvatars;
				}
				Shuffle(currentTeam);
				currentIndex = 0;
				owner.SendEvent(FINISHED);
			}));
			hasMoreState.AddAction(new FsmDelegateAction(hasMoreState, delegate(FsmState owner)
			{
				if (currentIndex < currentTeam.Length)
				{
					owner.SendEvent(YES);
				}
				else
				{
					owner.SendEvent(NO);
				}
			}));
			{
				// The delegate is added ahead of moveAction because it fills moveAction with the
				// path and duration for the current member.
				MoveAction moveAction = new MoveAction(moveState, "WorldTime");
				moveState.AddAction(new FsmDelegateAction(moveState, delegate(FsmState owner)
				{
					PrepareMove(moveAction);
				}));
				moveState.AddAction(moveAction);
			}
			actState.AddAction(new FsmDelegateAction(actState, delegate(FsmState owner)
			{
				CurrentStaff.StopMoveEffect();

				int randomIndex = UnityEngine.Random.Range(0, ACTION_CLIPS.Length);
				CurrentStaff.Play(ACTION_CLIPS[randomIndex]);
			}));
			// Keeps the Act state for actDuration, then sends Finished to go to Wait.
			TimedWaitAction timedWaitAction = new TimedWaitAction(actState, "WorldTime", FINISHED);
			timedWaitAction.Init(actDuration);
			actState.AddAction(timedWaitAction);

			waitState.AddAction(new FsmDelegateAction(waitState, delegate(FsmState owner)
			{
				CurrentStaff.Play(StaffAnimClip.IDLE);
				// Advancing the index only after the act is what lets HasMore eventually answer No
				// and pass the turn to the other team.
				currentIndex++;
			}));
			TimedWaitAction restWaitAction = new TimedWaitAction(waitState, "WorldTime", FINISHED);
			restWaitAction.Init(0.5f);
			waitState.AddAction(restWaitAction);

			// The transitions form a loop: SwitchTurn, HasMore, then Move, Act and Wait back to
			// HasMore until the team is done, then back to SwitchTurn.
			switchTurnState.AddTransition(FINISHED, hasMoreState);

			hasMoreState.AddTransition(YES, moveState);
			hasMoreState.AddTransition(NO, switchTurnState);

			moveState.AddTransition(FINISHED, actState);

			actState.AddTransition(FINISHED, waitState);

			waitState.AddTransition(FINISHED, hasMoreState);
		}

		private void Update()
		{
			fsm.Update();
		}

		private void PrepareMove(MoveAction moveAction)
		{
			MockGameStaff staff = CurrentStaff;
			Assertion.AssertNotNull(staff.CurrentDistrict);
			MockGameDistrict targetDistrict = staff.CurrentDistrict.ResolveRandomNeighbor();

			// Neighbours are drawn again until one has a free slot.
			while (!targetDistrict.HasEmptySlot())
			{
				targetDistrict = staff.CurrentDistrict.ResolveRandomNeighbor();
			}

			// The slot in the target is reserved before the old one is freed. CurrentDistrict is
			// then switched, so the next move starts from the new district.
			Vector3 targetPosition = targetDistrict.RequestEmptySlotPosition(staff);

			staff.CurrentDistrict.FreeSlot(staff);
			staff.CurrentDistrict = targetDistrict;

			Vector3 currentPosition = staff.Position;
			// Z is set to 0 at both ends, so depth adds nothing to the distance or the path.
			currentPosition.z = 0f;
			targetPosition.z = 0f;

			// When both x values are equal, the token faces left.
			if (targetPosition.x > currentPosition.x)
			{
				staff.FaceRight();
			}
			else
			{
				staff.FaceLeft();
			}
			staff.PlayMoveEffect();

			// Keeps the speed constant: a 3-unit trip takes 3 at movementSpeed 1 and 1.5 at
			// movementSpeed 2.
			float moveDuration = (targetPosition - currentPosition).magnitude / movementSpeed;
			moveAction.Init(CurrentStaff.SelfTransform, currentPosition, targetPosition, moveDuration, FINISHED);

			staff.Play(StaffAnimClip.MOVE);
		}

		/// <summary>
		/// Shuffles in place with 20 swaps of two distinct random positions, so the serialized team
		/// array itself is reordered every turn.
		/// </summary>
		private void Shuffle(MockGameStaff[] staffList)
		{
			const int SHUFFLE_PASSES = 20;

			for (int i = 0; i < SHUFFLE_PASSES; i++)
			{
				int sourceIndex = UnityEngine.Random.Range(0, staffList.Length);
				int targetIndex = UnityEngine.Random.Range(0, staffList.Length);

				while (sourceIndex == targetIndex)
				{
					targetIndex = UnityEngine.Random.Range(0, staffList.Length);
				}

				MockGameStaff tempStaff = staffList[sourceIndex];

				staffList[sourceIndex] = staffList[targetIndex];
				staffList[targetIndex] = tempStaff;
			}
		}

		/// <summary>
		/// Puts the two teams in two different random districts; the redraw loop makes sure the two
		/// indices differ.
		/// </summary>
		private void SetToRandomDistrict()
		{
			int districtIndex1 = UnityEngine.Random.Range(0, districts.Length);
			int districtIndex2 = UnityEngine.Random.Range(0, districts.Length);

			while (districtIndex2 == districtIndex1)
			{
				districtIndex2 = UnityEngine.Random.Range(0, districts.Length);
			}

			SetToDistrict(blueTeamAvatars, districts[districtIndex1]);
			SetToDistrict(redTeamAvatars, districts[districtIndex2]);
		}

		/// <summary>
		/// Each member takes the district's lowest free slot. The assertion fails if the team has
		/// more members than the district has free slots.
		/// </summary>
		private void SetToDistrict(MockGameStaff[] staffList, MockGameDistrict district)
		{
			for (int i = 0; i < staffList.Length; i++)
			{
				MockGameStaff staff = staffList[i];

				Assertion.Assert(district.HasEmptySlot());

				Vector3 position = district.RequestEmptySlotPosition(staff);
				staff.transform.position = position;
				staff.CurrentDistrict = district;
				staff.Play(StaffAnimClip.IDLE);
			}
		}
	}
}
