/*
 * Runs one cloud sprite through a reusable cycle. Appear places and scales the cloud, marks it
 * awake and starts an iTween fade from transparent to color. Update then slides it left along a
 * straight line at movementSpeed units per second. When 80% of the path is covered, FadeOut tweens
 * back to transparent, and its completion callback disappear clears awake. CloudsSimulator polls
 * that flag and calls Appear again to reuse the cloud.
 */
using UnityEngine;

public class CloudBehaviour : MonoBehaviour {

	[SerializeField]
	private Color color = Color.white;
	
	[SerializeField]
	[Tooltip("How fast the cloud should move.")]
	[Range(0.01f, 1.0f)]
	private float movementSpeed = 0.1f;
	
	[SerializeField]
	[Tooltip("Fade-in effect transition speed.")]
	[Range(0f, 5f)]
	private float fadeInSpeed = 2f;
	
	[SerializeField]
	[Tooltip("Fade-out effect transition speed.")]
	[Range(0f, 5f)]
	private float fadeOutSpeed = 2f;
	
	[SerializeField]
	[Tooltip("Size of the cloud.")]
	[Range(0.1f, 10f)]
	private float size = 1f;
	
	[SerializeField]
	[Tooltip("How far the cloud should travel in x-axis before hiding.")]
	[Range(0.1f, 2.0f)]
	private float distance = 1f;
	
	private tk2dSprite cloudSprite;

	/// <summary>
	/// False from Awake until Appear runs, and false again once the fade-out completes. Other
	/// scripts read it to find idle clouds.
	/// </summary>
	public bool awake;

	private bool fadingOut;

	private Vector3 startPoint;
	private Vector3 endPoint;

	private float journeyLength;
	private float startTime;

	private Color transparentColor;

	// Use this for initialization
	void Awake () {
		cloudSprite = GetComponent<tk2dSprite>();
		awake = false;

		// Same RGB as color with zero alpha, so both fades change only opacity. It is computed
		// once, in Awake.
		transparentColor = new Color(color.r, color.g, color.b, 0f);
	}
	
	// Update is called once per frame
	void Update () {
		if (awake)
		{
			// Example: with movementSpeed 0.1 and distance 1, the fraction reaches 0.8 after 8 s
			// and 1 after 10 s. Vector3.Lerp clamps to [0,1], so the cloud then waits at endPoint
			// until disappear runs.
			float distCovered = (Time.time - startTime) * movementSpeed;
			float fractionOfJourney = distCovered / journeyLength;
			
			// fadingOut ensures the fade-out tween starts only once per journey, even though this
			// check runs every frame past 0.8.
			if (fractionOfJourney > 0.8 && !fadingOut)
			{
				FadeOut();
			}

			transform.position = Vector3.Lerp(startPoint, endPoint, fractionOfJourney);
		}
	}

	/**
	 * Creates a cloud and makes it fade-in.
	 */
	public void Appear(Vector3 position)
	{
		awake = true;
		fadingOut = false;
		startTime = Time.time;

		startPoint = position;
		// The two-argument constructor gives z 0. With a 2D start point, journeyLength therefore
		// equals distance.
		endPoint = new Vector3(position.x - distance, position.y);
		journeyLength = Vector3.Distance(startPoint, endPoint);

        cloudSprite.scale = Vector3.one * size;

		transform.position = position;

		// "time" is a duration in seconds, so a larger fadeInSpeed gives a slower fade.
		// SetSpriteColor is looked up by name on each tween update.
		iTween.ValueTo (cloudSprite.gameObject, iTween.Hash(
			"time", fadeInSpeed,
			"from", transparentColor,
			"to", color,
			"onupdate", "SetSpriteColor",
			"onupdatetarget", this.gameObject
		));
	}

	// iTween callback
	private void SetSpriteColor(Color color)
	{
		// The parameter shadows the field, so this writes the tweened value, not the configured
		// color.
		cloudSprite.color = color;
	}

	/**
	 * Makes the cloud fade-out.
	 */
	private void FadeOut()
	{
		fadingOut = true;
		// "disappear" and "SetSpriteColor" are resolved by name at runtime, so renaming either
		// method breaks the cycle without a compile error.
		iTween.ValueTo (cloudSprite.gameObject, iTween.Hash(
			"time", fadeOutSpeed,
			"from", color,
			"to", transparentColor,
			"onupdate", "SetSpriteColor",
			"oncomplete", "disappear",
			"onupdatetarget", this.gameObject
		));
	}

	/**
	 * Hides the cloud.
	 */
	private void disappear()
	{
		awake = false;
	}
	
	private static readonly string[] CLOUD_SPRITE_NAMES = new string[] {
		"cloud1", "cloud2", "cloud3"
	};
}
