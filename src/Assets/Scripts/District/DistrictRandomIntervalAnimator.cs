/*
 * After game setup finishes, plays one randomly chosen district structure's animation at random
 * whole-second intervals. The interval is drawn from minimumTime to maximumTime inclusive. Each
 * play lasts animationTime seconds, and a new interval is drawn each time the timer fires.
 */
using UnityEngine;
using System.Collections;
using Common.Signal;
using Common.Fsm;

namespace Game {
public class DistrictRandomIntervalAnimator : MonoBehaviour {

	[SerializeField] private DistrictStructure[] districtStructures;
	[SerializeField] private int minimumTime;
	[SerializeField] private int maximumTime;
	[SerializeField] private int animationTime;

	private CountdownTimer timer;
	private bool triggerTimer;
	private DistrictStructure lastSelected;

	public DistrictRandomIntervalAnimator() {
	}

	private void Awake () {
		Assertion.Assert(this.districtStructures.Length > 0);
		Assertion.Assert(this.minimumTime <= this.maximumTime);

		// For example, with minimumTime 5 and animationTime 4 this warns, because a new play could
		// be picked about when the last one ends.
		if (this.animationTime >= this.minimumTime - 1) {
			Debug.LogWarning ("Watch out! DistrictRandomIntervalAnimator has animationTime > minimumTime! Might be best to give it some leeway to animate.");
		}

		GameSignals.GAME_SETUP_FINISHED.AddListener (LoadAnimatorTimer);
	}

	private void OnDestroy () {
		// Clearing the flag stops Update from driving the timer during teardown.
		this.triggerTimer = false;
		GameSignals.GAME_SETUP_FINISHED.RemoveListener (LoadAnimatorTimer);
	}

	private void LoadAnimatorTimer (ISignalParameters parameters) {
		if (this.timer == null) {
			// The integer overload of Random.Range excludes its upper bound, so adding 1 makes
			// maximumTime possible: min 3 and max 5 give 3, 4 or 5.
			this.timer = new CountdownTimer ((float)UnityEngine.Random.Range (this.minimumTime, this.maximumTime + 1));
		} else {
			this.timer.SetCountdownTime (UnityEngine.Random.Range (this.minimumTime, this.maximumTime + 1));
			this.timer.Reset ();
		}

		this.triggerTimer = true;
	}
	
	private void Update () {
		// Nothing runs until GAME_SETUP_FINISHED has armed the timer.
		if (!this.triggerTimer) {
			return;
		}

		this.timer.Update ();
		if (this.timer.HasElapsed ()) {
			int index = UnityEngine.Random.Range (0, this.districtStructures.Length);
			this.lastSelected = this.districtStructures [index];
			// The structure is passed through lastSelected because the coroutine is started by
			// name with no arguments; it copies the field at its start.
			this.StartCoroutine ("PlayStructureForACycle");
			LoadAnimatorTimer (null);
		}
	}

	private IEnumerator PlayStructureForACycle () {
		DistrictStructure ds = this.lastSelected;
		// Picking a structure that is already animating skips that cycle, so its current animation
		// is not restarted or cut short.
		if (ds == null) {
			yield break;
		}

		if (ds.IsAnimating () == false) {
			ds.Play ();
			yield return new WaitForSeconds ((float)this.animationTime);
			ds.Stop ();
		}
	}
}
}
