/*
 * Pulses the attached sprite's scale and opacity in an endless loop. Start has LeanTween ping-pong
 * the scale between 1 and maxSize over cooldown seconds, beginning at maxSize when invert is set.
 * It also builds an AnimationCurve that ping-pongs outside its keys. Update samples that curve at
 * Time.time each frame and writes the result into the sprite's alpha, leaving its RGB as it is.
 */
namespace Game {
using UnityEngine;

internal class BeachBehaviour : MonoBehaviour
{
	[SerializeField]
	private bool invert = false;
	
	[SerializeField]
	private float maxSize = 1.05f;
	
	[SerializeField]
	private float cooldown = 3;
	
	[SerializeField]
	private float alphaStart = 0.5f;

	[SerializeField]
	private float alphaEnd = 1.0f;
	
	private tk2dSprite sprite;
	
	private AnimationCurve curve;
	private void Start()
	{
		sprite = this.GetComponent<tk2dSprite>();

		if (invert)
		{
			this.transform.localScale = Vector3.one * maxSize;
			LeanTween.scale(this.gameObject, Vector3.one, cooldown)
				.setEase( LeanTweenType.easeInOutSine )
				.setLoopPingPong();

			// In invert mode alphaStart and alphaEnd are not used: alpha runs from 1.0 at time 0.2
			// down to 0.5 at time cooldown.
			curve = AnimationCurve.EaseInOut(0.2f, 1.0f, cooldown, 0.5f);
			curve.preWrapMode = WrapMode.PingPong; 
			curve.postWrapMode = WrapMode.PingPong;
		}
		else
		{
			LeanTween.scale(this.gameObject, Vector3.one * maxSize, cooldown)
				.setEase( LeanTweenType.easeInOutSine )
				.setLoopPingPong();

			curve = AnimationCurve.EaseInOut(0.0f, alphaStart, cooldown, alphaEnd);
			curve.preWrapMode = WrapMode.PingPong; 
			curve.postWrapMode = WrapMode.PingPong;
		}
	}

	// Update is called once per frame
	void Update () 
	{
		// Time.time keeps counting from game start, so the ping-pong wrap is what makes the curve
		// repeat instead of holding its last key.
		sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, curve.Evaluate(Time.time));
	}
}
}
