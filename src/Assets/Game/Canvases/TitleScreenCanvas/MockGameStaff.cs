/*
 * A title-screen demo token: it passes animation and facing calls on to its avatar, turns a
 * particle effect on and off for moves, and keeps a record of the district it stands in.
 */
using UnityEngine;

namespace Game
{
	internal class MockGameStaff : MonoBehaviour
	{
		[SerializeField]
		private StaffTokenAvatar avatar;
		[SerializeField]
		private ParticleSystem moveEffect;

		private MockGameDistrict currentDistrict;
		/// <summary>
		/// Cached in Awake; Position and SelfTransform read it, so they hold a value only after
		/// Awake has run.
		/// </summary>
		private Transform selfTransform;

		public MockGameDistrict CurrentDistrict
		{
			get { return currentDistrict; }
			set { currentDistrict = value; }
		}
		public Vector3 Position
		{
			get { return selfTransform.position; }
		}
		public Transform SelfTransform
		{
			get { return selfTransform; }
		}

		private void Awake()
		{
			Assertion.AssertNotNull(avatar);
			Assertion.AssertNotNull(moveEffect);

			selfTransform = transform;

			// The token starts with the move effect stopped, so only a moving token shows it.
			StopMoveEffect();
		}

		public void Play(StaffAnimClip clip)
		{
			avatar.Play(clip);
		}

		public void FaceLeft()
		{
			avatar.FaceLeft();
		}

		public void FaceRight()
		{
			avatar.FaceRight();
		}

		public void PlayMoveEffect()
		{
			moveEffect.Play();
		}

		public void StopMoveEffect()
		{
			moveEffect.Stop();
		}
	}
}
