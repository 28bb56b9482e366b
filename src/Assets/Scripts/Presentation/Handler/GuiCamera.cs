/*
 * Screen-fit and camera behaviours for the GUI and world views. Two enforcers rescale an
 * orthographic camera's size once in Start by comparing the screen aspect with a target
 * resolution. CameraAnchor pins a transform each frame to an edge or the center of an orthographic
 * camera's view. LetterboxHandler sizes top and bottom bars to fill any height left over at a
 * target aspect. The remaining handlers react to game signals: they show or hide the blur camera
 * object, map corruption to color-correction saturation, and zoom the world cameras out on
 * election day and back in on a new setup through a small state machine.
 */
using UnityEngine;
using UnityEngine.UI;
using Common;
using Common.Signal;
using Fsm = Common.Fsm;

namespace Game
{
	/// <summary>
	/// Enlarges the orthographic size only when the screen is narrower than the target aspect;
	/// wider screens leave it unchanged.
	/// </summary>
	internal class AspectRatioEnforcer : MonoBehaviour
	{
		[SerializeField]
		private Camera referenceCamera;

		[SerializeField]
		private int targetScreenWidth = 1366;
		[SerializeField]
		private int targetScreenHeight = 768;

		private void Awake ()
		{
			Assertion.Assert (targetScreenWidth > 0);
			Assertion.Assert (targetScreenHeight > 0);
			Assertion.AssertNotNull (referenceCamera);
		}

		// Called at start to prevent black borders
		private void Start ()
		{
			// Adjusted to the new resolution
			var adjustedAspectRatio = (float)Screen.width / (float)Screen.height;
			var targetAspectRatio = (float)targetScreenWidth / (float)targetScreenHeight;

			// Example: the defaults give a target of about 1.779, and a 4:3 screen gives 1.333, so
			// scale is about 0.75 and the size is divided by it, growing by about a third.
			var scale = adjustedAspectRatio / targetAspectRatio;

			// if scale is less than 1, the current resolution's height is smaller
			// Since the ortho size remains constant
			if (scale < 1.0f)
			{
				referenceCamera.orthographicSize = referenceCamera.orthographicSize / scale;
			}
		}
	}

	/// <summary>
	/// Shows this object on the activate signal and hides it on deactivate. Hiding also happens
	/// when game setup finishes.
	/// </summary>
	internal class BlurUiCameraHandler : MonoBehaviour
	{
		private void Awake ()
		{
			GameSignals.ACTIVATE_BLUR_UI_CAMERA.AddListener (Activate);
			GameSignals.DEACTIVATE_BLUR_UI_CAMERA.AddListener (Deactivate);
			GameSignals.GAME_SETUP_FINISHED.AddListener (Deactivate);
		}

		private void OnDestroy()
		{
			GameSignals.ACTIVATE_BLUR_UI_CAMERA.RemoveListener (Activate);
			GameSignals.DEACTIVATE_BLUR_UI_CAMERA.RemoveListener (Deactivate);
			GameSignals.GAME_SETUP_FINISHED.RemoveListener (Deactivate);
		}

		private void Activate (ISignalParameters parameters)
		{
			gameObject.Activate ();
		}

		private void Deactivate (ISignalParameters parameters)
		{
			gameObject.Deactivate ();
		}
	}

	// Anchors an UI element using the given camera
	// (Note) Not updating when camera changes size dynamically!
	[ExecuteInEditMode]
	public class CameraAnchor : MonoBehaviour
	{
		/// <summary>
		/// These are serialized but hidden, so values computed while running in edit mode are saved
		/// with the object.
		/// </summary>
		[SerializeField, HideInInspector]
		private Transform cachedTransform;

		[SerializeField, HideInInspector]
		private Transform cameraTransform;

		[SerializeField]
		private HorizontalAnchor horizontalAnchor = HorizontalAnchor.Center;

		[SerializeField]
		private VerticalAnchor verticalAnchor = VerticalAnchor.Middle;

		[SerializeField]
		private Camera referenceCamera;
		/// <summary>
		/// Used only when referenceCamera is unset; the camera with this name is looked up one
		/// frame later.
		/// </summary>
		[SerializeField]
		private string referenceCameraName;

		/// <summary>
		/// World units per screen pixel, and the view edges as offsets from the camera center. All
		/// are filled by CacheValues.
		/// </summary>
		private float unitsPerPixel;
		private float top;
		private float bottom;
		private float left;
		private float right;

		private void Awake ()
		{
			ResolveCamera ();
		}

		/// <summary>
		/// With a camera assigned, the edges are computed immediately; otherwise a name lookup
		/// starts if a name is set. While the camera stays null, Update calls this again each
		/// frame.
		/// </summary>
		private void ResolveCamera ()
		{
			if (referenceCamera == null)
			{
				if (!string.IsNullOrEmpty(referenceCameraName))
				{
					// HACK
					StartCoroutine (ResolveCameraByName ());
				}
			}
			else
			{
				CacheValues ();
			}
		}

		private System.Collections.IEnumerator ResolveCameraByName ()
		{
			// Waits one frame before searching by name, then caches the edges.
			yield return null;

			referenceCamera = Utils.GetRequiredComponent<Camera> (referenceCameraName);

			CacheValues ();
		}

		private void CacheValues ()
		{
			// Make sure it's orthographic
			Assertion.Assert (referenceCamera.orthographic);

			cachedTransform = transform;
			cameraTransform = referenceCamera.transform;

			var screenHalfHeight = (float)Screen.height * 0.5f;
			// orthographicSize is half the view height in units. For example, size 5 on a
			// 768-pixel-tall screen gives 5 / 384 ≈ 0.013 units per pixel, and a 1366-pixel width
			// then gives right ≈ 683 × 0.013 ≈ 8.89.
			unitsPerPixel = referenceCamera.orthographicSize / screenHalfHeight;

			// Ortho size is half of the total vertical size
			top = referenceCamera.orthographicSize;
			bottom = -referenceCamera.orthographicSize;
			right = unitsPerPixel * ((float)Screen.width * 0.5f);
			left = -right;
		}

		private void Update ()
		{
			// No positioning happens until a camera is found.
			if (referenceCamera == null)
			{
				ResolveCamera ();
				return;
			}

			// If resolve failed...
			if (cachedTransform == null)
			{
				cachedTransform = transform;
			}

			// Only x and y are replaced; z keeps its current value.
			var pos = cachedTransform.position;
			pos.x = ResolveHorizontalPosition ();
			pos.y = ResolveVerticalPosition ();
			cachedTransform.position = pos;
		}

		private float ResolveHorizontalPosition ()
		{
			// If resolve failed...
			if (cameraTransform == null)
			{
				cameraTransform = referenceCamera.transform;
			}

			var newX = cameraTransform.position.x;

			// Center leaves x at the camera's x; Left and Right add the cached edge offsets.
			switch (horizontalAnchor)
			{
			case HorizontalAnchor.Left:
				newX += left;
				break;

			case HorizontalAnchor.Right:
				newX += right;
				break;
			}

			return newX;
		}

		private float ResolveVerticalPosition ()
		{
			// If resolve failed...
			if (cameraTransform == null)
			{
				cameraTransform = referenceCamera.transform;
			}

			var newY = cameraTransform.position.y;

			// Middle leaves y at the camera's y; Top and Bottom add half the view height in the
			// matching direction.
			switch (verticalAnchor)
			{
			case VerticalAnchor.Top:
				newY += top;
				break;

			case VerticalAnchor.Bottom:
				newY += bottom;
				break;
			}

			return newY;
		}
	}

	/// <summary>
	/// Lowers saturation as corruption rises, and restores the saturation saved in Awake when a new
	/// setup begins.
	/// </summary>
	internal class CorruptionCameraHandler : MonoBehaviour
	{
		[SerializeField]
		private UnityStandardAssets.ImageEffects.ColorCorrectionCurves colorCorrection;

		// 0.3f to 1.1f (==> 0.0f to 1.0f)
		private float defaultValue;

		private const float MINIMUM_SATURATION = 0.3f;
		private const float MAXIMUM_SATURATION = 1.1f;

		private void Awake ()
		{
			Assertion.AssertNotNull (colorCorrection);

			GameSignals.CORRUPTION_CHANGED.AddListener (OnCorruptionChanged);
			GameSignals.BEGIN_SETUP.AddListener (OnBeginSetup);

			// The inspector value is captured here so that BEGIN_SETUP can restore it.
			defaultValue = colorCorrection.saturation;
		}

		private void OnDestroy()
		{
			GameSignals.CORRUPTION_CHANGED.RemoveListener (OnCorruptionChanged);
			GameSignals.BEGIN_SETUP.RemoveListener (OnBeginSetup);
		}

		private void OnCorruptionChanged (ISignalParameters parameters)
		{
			// Without a Value parameter the amount stays at 1, which maps to the maximum
			// saturation of 1.1.
			var corruptedColorAmount = 1f;

			if (parameters.HasParameter ("Value"))
			{
				// Is it really corrupt?
				var staffValue = (int)parameters.GetParameter ("Value");
				// CandidateController converts the staff value into the amount to subtract from
				// full color.
				corruptedColorAmount -= CandidateController.CandidateCorruptionValue (staffValue);
			}

			colorCorrection.saturation = GetDenormalizedValue (corruptedColorAmount);
		}

		private void OnBeginSetup (ISignalParameters parameters)
		{
			colorCorrection.saturation = defaultValue;
		}

		private float GetDenormalizedValue (float value)
		{
			// Maps 0..1 linearly onto 0.3..1.1: 0 gives 0.3, 0.5 gives 0.7 and 1 gives 1.1.
			return value * 0.8f + MINIMUM_SATURATION;
		}
	}

	/// <summary>
	/// Rescales the orthographic size once in Start in both directions, not only when the screen is
	/// narrow.
	/// </summary>
	internal class FixedAspectRatioEnforcer : MonoBehaviour
	{
		[SerializeField]
		private Camera referenceCamera;

		[SerializeField]
		private int targetScreenWidth = 1366;
		[SerializeField]
		private int targetScreenHeight = 768;

		private void Awake ()
		{
			Assertion.Assert (targetScreenWidth > 0);
			Assertion.Assert (targetScreenHeight > 0);
			Assertion.AssertNotNull (referenceCamera);
		}

		// Called at start to prevent black borders
		private void Start ()
		{
			// Adjusted to the new resolution
			var adjustedAspectRatio = (float)Screen.width / (float)Screen.height;
			var targetAspectRatio = (float)targetScreenWidth / (float)targetScreenHeight;

			var scale = adjustedAspectRatio / targetAspectRatio;
			// adjustedHeight works out to Screen.width / targetAspect, so the net factor is
			// targetScreenWidth / Screen.width. A 1920-wide screen with the defaults gives 1366 /
			// 1920 ≈ 0.71, and a 1366-wide screen leaves the size unchanged.
			var adjustedHeight = (float)Screen.height * scale;
			var adjustedScale = (float)targetScreenHeight / adjustedHeight;

			referenceCamera.orthographicSize = referenceCamera.orthographicSize * adjustedScale;
		}
	}

	internal class LetterboxHandler : MonoBehaviour
	{
		[SerializeField]
		private RectTransform mainRect;

		[SerializeField]
		private RectTransform topBox;

		[SerializeField]
		private RectTransform bottomBox;

		[SerializeField]
		private float targetAspectRatio = 16.0f / 9.0f;

		private void Awake ()
		{
			Assertion.AssertNotNull (mainRect);
			Assertion.AssertNotNull (topBox);
			Assertion.AssertNotNull (bottomBox);

			// MinWidth 1366 using an ortho ratio of 1
			var scaledHeight = mainRect.rect.width / targetAspectRatio;

			// With that Min height, now measures remaining
			var remainingHeight = mainRect.rect.height - scaledHeight;

			// If we still have to draw, draw
			if (remainingHeight > 0.0f)
			{
				var heightForEach = remainingHeight * 0.5f;
				topBox.SetSizeWithCurrentAnchors (RectTransform.Axis.Vertical, heightForEach);
				bottomBox.SetSizeWithCurrentAnchors (RectTransform.Axis.Vertical, heightForEach);
			}
			else
			{
				topBox.SetSizeWithCurrentAnchors (RectTransform.Axis.Vertical, 0.0f);
				bottomBox.SetSizeWithCurrentAnchors (RectTransform.Axis.Vertical, 0.0f);
			}
		}
	}

	/// <summary>
	/// Zooms are multiplicative, so entering Election and then Normal restores the original sizes.
	/// The only transitions are Begin to Election, Election to Normal, and Normal to Election.
	/// </summary>
	internal class WorldCameraSetHandler : MonoBehaviour
	{
		[SerializeField]
		private Camera[] cameras;

		[SerializeField]
		private float zoomedOutOrthoSize = 1.3f;

		private Fsm.Fsm fsm = new Fsm.Fsm("WorldCameraSetHandler");

		// FSM
		private const string BEGIN = "Begin";
		private const string TO_ELECTION = "ToElection";
		private const string TO_NORMAL = "ToNormal";

		/// <summary>
		/// Kept so that OnBeginSetup can test whether the cameras are currently zoomed out.
		/// </summary>
		private Fsm.FsmState election;

		private void Awake ()
		{
			Assertion.Assert (cameras.Length > 0);
			PrepareFsm ();

			GameSignals.BEGIN_SETUP.AddListener (OnBeginSetup);
			GameSignals.ELECTION_DAY.AddListener (OnElectionDay);
		}

		private void OnDestroy()
		{
			GameSignals.BEGIN_SETUP.RemoveListener (OnBeginSetup);
			GameSignals.ELECTION_DAY.RemoveListener (OnElectionDay);
		}

		private void PrepareFsm ()
		{
			var begin = fsm.AddState(BEGIN);

			election = fsm.AddState ("Election");
			var normal = fsm.AddState ("Normal");

			election.AddAction (new Fsm.FsmDelegateAction (election, delegate(Fsm.FsmState owner)
			{
				for (var i = 0; i < cameras.Length; ++i)
				{
					// With the default 1.3, size 5 becomes 6.5; the Normal state divides it back
					// to 5.
					cameras[i].orthographicSize *= zoomedOutOrthoSize;
				}
			}));

			normal.AddAction (new Fsm.FsmDelegateAction (normal, delegate(Fsm.FsmState owner)
			{
				// Zoom back in
				for (var i = 0; i < cameras.Length; ++i)
				{
					cameras[i].orthographicSize /= zoomedOutOrthoSize;
				}
			}));

			begin.AddTransition (TO_ELECTION, election);
			election.AddTransition (TO_NORMAL, normal);
			normal.AddTransition(TO_ELECTION, election);

			fsm.Start (BEGIN);
		}

		private void OnBeginSetup (ISignalParameters parameters)
		{
			// Back to normal on new game
			if (fsm.GetCurrentState () == election)
			{
				fsm.SendEvent (TO_NORMAL);
			}
		}

		private void OnElectionDay (ISignalParameters parameters)
		{
			// From Begin or Normal this enters Election, which zooms the cameras out.
			fsm.SendEvent (TO_ELECTION);
		}

		private void Update ()
		{
			fsm.Update ();
		}
	}
}
