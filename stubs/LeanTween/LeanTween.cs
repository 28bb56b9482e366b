// Stand-in for LeanTween (a tweening library for Unity): tweens carry a value from where it is to where it should be
// over the given seconds of Time, stepped by a hidden runner behaviour in the frame loop, then call their completion.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public enum LeanTweenType {
	linear,
	easeInQuad,
	easeOutQuad,
	easeInOutSine
}

public class LTDescr {
	private readonly int uniqueId;
	internal readonly GameObject target; // null when the tween acts on no object
	internal readonly float time;
	internal Action begin;               // reads the start value when the tween begins
	internal Action<float> apply;        // takes the eased ratio, 0 at the start, 1 at the end
	internal Action onComplete;
	internal LeanTweenType ease = LeanTweenType.linear;
	internal bool pingPong;

	private bool begun;
	private float passed;
	private bool backwards;

	internal LTDescr(int uniqueId, GameObject target, float time) {
		this.uniqueId = uniqueId;
		this.target = target;
		this.time = time;
	}

	public int id {
		get { return uniqueId; }
	}

	public LTDescr setEase(LeanTweenType easeType) {
		ease = easeType;
		return this;
	}

	public LTDescr setOnComplete(Action onComplete) {
		this.onComplete = onComplete;
		return this;
	}

	// Goes to the end, back to the start, and so on until cancelled.
	public LTDescr setLoopPingPong() {
		pingPong = true;
		return this;
	}

	// Advances the tween; true once it has finished.
	internal bool Step(float deltaTime) {
		if (!begun) {
			begun = true;
			if (begin != null) begin();
		}

		passed += deltaTime;
		bool reachedEnd = passed >= time;
		if (reachedEnd && pingPong) {
			passed = time > 0f ? passed % time : 0f;
			backwards = !backwards;
			reachedEnd = false;
		}

		float ratio = reachedEnd ? 1f : (time > 0f ? passed / time : 1f);
		if (backwards) ratio = 1f - ratio;
		if (apply != null) apply(Ease(ease, ratio));
		return reachedEnd;
	}

	internal static float Ease(LeanTweenType type, float t) {
		switch (type) {
			case LeanTweenType.easeInQuad: return t * t;
			case LeanTweenType.easeOutQuad: return 1f - (1f - t) * (1f - t);
			case LeanTweenType.easeInOutSine: return 0.5f * (1f - (float)Math.Cos(Math.PI * t));
			default: return t;
		}
	}
}

public class LeanTween {
	private static LeanTweenRunner runner;
	private static int lastId;

	// The runner lives on a hidden game object made the first time it is needed (again after the scene is cleared).
	private static LeanTweenRunner Runner {
		get {
			if (runner == null) {
				GameObject host = new GameObject("~LeanTween");
				UnityEngine.Object.DontDestroyOnLoad(host);
				runner = host.AddComponent<LeanTweenRunner>();
			}
			return runner;
		}
	}

	private static LTDescr Add(GameObject target, float time) {
		LTDescr tween = new LTDescr(++lastId, target, time);
		Runner.tweens.Add(tween);
		return tween;
	}

	public static LTDescr value(GameObject gameObject, Action<float> callOnUpdate, float from, float to, float time) {
		LTDescr tween = Add(gameObject, time);
		tween.apply = t => callOnUpdate(Mathf.Lerp(from, to, t));
		return tween;
	}

	public static LTDescr value(GameObject gameObject, Action<Color> callOnUpdate, Color from, Color to, float time) {
		LTDescr tween = Add(gameObject, time);
		tween.apply = t => callOnUpdate(Color.Lerp(from, to, t));
		return tween;
	}

	// Moves a UI element's anchored position.
	public static LTDescr move(RectTransform rectTrans, Vector3 to, float time) {
		LTDescr tween = Add(rectTrans.gameObject, time);
		Vector3 from = Vector3.zero;
		tween.begin = () => from = rectTrans.anchoredPosition3D;
		tween.apply = t => rectTrans.anchoredPosition3D = Vector3.Lerp(from, to, t);
		return tween;
	}

	public static LTDescr moveX(RectTransform rectTrans, float to, float time) {
		LTDescr tween = Add(rectTrans.gameObject, time);
		float from = 0f;
		tween.begin = () => from = rectTrans.anchoredPosition.x;
		tween.apply = t => rectTrans.anchoredPosition = new Vector2(Mathf.Lerp(from, to, t), rectTrans.anchoredPosition.y);
		return tween;
	}

	public static LTDescr moveY(RectTransform rectTrans, float to, float time) {
		LTDescr tween = Add(rectTrans.gameObject, time);
		float from = 0f;
		tween.begin = () => from = rectTrans.anchoredPosition.y;
		tween.apply = t => rectTrans.anchoredPosition = new Vector2(rectTrans.anchoredPosition.x, Mathf.Lerp(from, to, t));
		return tween;
	}

	// Fades the UI graphic (Image, Text...) on the element.
	public static LTDescr alpha(RectTransform rectTrans, float to, float time) {
		LTDescr tween = Add(rectTrans.gameObject, time);
		Graphic graphic = rectTrans.GetComponent<Graphic>();
		float from = 0f;
		tween.begin = () => from = graphic != null ? graphic.color.a : 0f;
		tween.apply = t => {
			if (graphic == null) return;
			Color c = graphic.color;
			c.a = Mathf.Lerp(from, to, t);
			graphic.color = c;
		};
		return tween;
	}

	public static LTDescr scale(GameObject gameObject, Vector3 to, float time) {
		LTDescr tween = Add(gameObject, time);
		Transform trans = gameObject.transform;
		Vector3 from = Vector3.one;
		tween.begin = () => from = trans.localScale;
		tween.apply = t => trans.localScale = Vector3.Lerp(from, to, t);
		return tween;
	}

	// Turns the object by add degrees about its local axis.
	public static LTDescr rotateAround(GameObject gameObject, Vector3 axis, float add, float time) {
		LTDescr tween = Add(gameObject, time);
		Transform trans = gameObject.transform;
		Quaternion from = Quaternion.identity;
		tween.begin = () => from = trans.localRotation;
		tween.apply = t => trans.localRotation = from * AngleAxis(add * t, axis);
		return tween;
	}

	public static LTDescr delayedCall(float delayTime, Action callback) {
		LTDescr tween = Add(null, delayTime);
		tween.onComplete = callback;
		return tween;
	}

	public static bool isTweening(int uniqueId) {
		return runner != null && runner.Find(uniqueId) != null;
	}

	// Stops the tween where it is; its completion is not called.
	public static void cancel(int uniqueId) {
		if (runner == null) return;
		LTDescr tween = runner.Find(uniqueId);
		if (tween != null) runner.tweens.Remove(tween);
	}

	private static Quaternion AngleAxis(float degrees, Vector3 axis) {
		float length = (float)Math.Sqrt(axis.x * axis.x + axis.y * axis.y + axis.z * axis.z);
		if (length == 0f) return Quaternion.identity;
		double half = degrees * Math.PI / 360.0;
		float s = (float)Math.Sin(half) / length;
		return new Quaternion(axis.x * s, axis.y * s, axis.z * s, (float)Math.Cos(half));
	}
}

// Not part of LeanTween's API: the hidden behaviour that steps the tweens each frame.
internal sealed class LeanTweenRunner : MonoBehaviour {
	internal readonly List<LTDescr> tweens = new List<LTDescr>();

	internal LTDescr Find(int uniqueId) {
		for (int i = 0; i < tweens.Count; i++) {
			if (tweens[i].id == uniqueId) return tweens[i];
		}
		return null;
	}

	private void Update() {
		foreach (LTDescr tween in tweens.ToArray()) {
			if (!tweens.Contains(tween)) continue; // cancelled by an earlier callback this frame
			// A tween whose object is gone is dropped, as LeanTween does.
			if (!ReferenceEquals(tween.target, null) && tween.target == null) {
				tweens.Remove(tween);
				continue;
			}
			if (tween.Step(Time.deltaTime)) {
				tweens.Remove(tween);
				if (tween.onComplete != null) tween.onComplete();
			}
		}
	}
}
