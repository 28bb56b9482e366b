/*
 * Places a candidate's avatar among the staff at the election stage and plays the same clip on all
 * of them. Prepare must run before the Play methods, because PlayClip uses the animator that
 * Prepare fetches.
 */
using UnityEngine;
using Common;
using Common.Query;
using Common.Signal;

namespace Game
{
	class ElectionStaffAnimations : MonoBehaviour 
	{
		[SerializeField]
		Transform candidateSpritePosition;
		[SerializeField]
		bool faceLeft;
		[SerializeField]
		tk2dSpriteAnimator[] staffAnimators;

		tk2dSpriteAnimator candidateAnimator;

		private void Awake()
		{
			Assertion.AssertNotNull(candidateSpritePosition);
			Assertion.Assert(staffAnimators.Length > 0);
		}

		public void Prepare(CandidateViewModel candidate)
		{
			// An animator taken by an earlier Prepare is handed back through a signal before a new
			// one is requested.
			if (this.candidateAnimator != null)
			{
				Signal signal = GameSignals.RETURN_CANDIDATE_SPRITE_ANIMATOR;
				signal.ClearParameters();
				signal.AddParameter("Animator", this.candidateAnimator);
				signal.Dispatch();
			}

			var staff = candidate.GetCandidateStaff();

			var request = QuerySystem.Start("GetCandidateSpriteAnimator");
			request.AddParameter("Name", staff.CharacterAvatar);
			this.candidateAnimator = QuerySystem.Complete<tk2dSpriteAnimator>(request);
			Assertion.AssertNotNull(this.candidateAnimator);
			//Reparent
			this.candidateAnimator.transform.parent = this.candidateSpritePosition;
			this.candidateAnimator.transform.localPosition = VectorUtils.ZERO;
			if(this.faceLeft)
			{
				// A negative x scale mirrors the sprite so it faces left.
				this.candidateAnimator.transform.SetXScale(-1f);
			}
			else
			{
				this.candidateAnimator.transform.SetXScale(1f);
			}

			this.PlayIdle();
		}
		
		public void PlayIdle()
		{
			this.PlayClip(StaffAnimClip.IDLE);
		}
		
		public void PlayCheer()
		{
			this.PlayClip(StaffAnimClip.ACTION);
		}

		private void PlayClip(StaffAnimClip clip)
		{
			// Every animator gets the same clip id, so the candidate and the staff switch clips
			// together.
			candidateAnimator.Play(clip.ClipId);
			for (int i = 0; i < staffAnimators.Length; i++)
			{
				staffAnimators[i].Play(clip.ClipId);
			}
		}

	}
}
