/*
 * Holds a fixed set of sprite animators and lends them out by name. While the object is alive, it
 * answers the GetCandidateSpriteAnimator query with the animator whose GameObject name matches. On
 * the return signal, it parents the given animator back under itself at local position zero. The
 * resolver and the listener are both removed on destroy.
 */
namespace Game {
	using Common;
	using Common.Query;
	using Common.Signal;
	using UnityEngine;

	internal class CandidateSpriteAnimatorPool : MonoBehaviour {
		[SerializeField]
		private tk2dSpriteAnimator[] animators;

		private void Awake () {
			// Handle queries:
			QuerySystem.RegisterResolver("GetCandidateSpriteAnimator", (IQueryRequest request, IMutableQueryResult result) => {
				var name = request.GetParameter("Name") as string;
				result.Set(this.Find(name));
			});

			GameSignals.RETURN_CANDIDATE_SPRITE_ANIMATOR.AddListener(ReturnAnimator);
		}

		private void OnDestroy () {
			QuerySystem.RemoveResolver("GetCandidateSpriteAnimator");

			GameSignals.RETURN_CANDIDATE_SPRITE_ANIMATOR.RemoveListener(ReturnAnimator);
		}

		private tk2dSpriteAnimator Find (string name) {
			for (int i = 0; i < this.animators.Length; i++) {
				if (this.animators[i].gameObject.name.Equals(name)) {
					return this.animators[i];
				}
			}

			// An unknown name is reported through the assertion; if execution continues, the query
			// result is set to null.
			Assertion.Assert(false, "Can't find sprite animator for: " + name);
			return null;
		}

		private void ReturnAnimator (ISignalParameters parameters) {
			var animator = parameters.GetParameter("Animator") as tk2dSpriteAnimator;

			animator.transform.parent = transform;
			animator.transform.localPosition = VectorUtils.ZERO;
		}
	}
}
