/*
 * Represents one position, given by a Transform, that holds at most one staff token. Occupy
 * asserts the slot is free before storing the token, FreeUp clears it, and a null token means
 * free.
 */
using Common;
using UnityEngine;

namespace Game
{
	public class TokenSlot
	{
		private readonly Transform transform;
		private StaffTokenView token;
		
		public TokenSlot(Transform transform)
		{
			this.transform = transform;
		}

		public void Occupy(StaffTokenView token)
		{
			Assertion.Assert(IsFree());

			this.token = token;
		}
		
		public void FreeUp()
		{
			this.token = null;
		}

		public bool IsFree()
		{
			return token == null;
		}

		public Transform Transform
		{
			get
			{
				return transform;
			}
		}
		
		public StaffTokenView Token
		{
			get
			{
				return token;
			}
		}
	}
}
