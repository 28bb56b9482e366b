/*
 * Turns mouse button 0 into touch-style events on the sibling BoundedTouchRoutines. It tests a
 * small world-space box around the pointer against 3D collider bounds, and the pointer point
 * itself against 2D colliders. The sibling InputProcessor calls ProcessInput and
 * ProcessRemovedInput, both registered in Awake. Each pass reports hover enter and exit first,
 * then press, drag and release, while UpdateTouch holds matching logic for one tracked finger.
 * touchBox is reused for every test, so it holds the last tested position.
 */
using U = UnityEngine;

using Common;

namespace Game {
// This requires a touch routines component.
[U.RequireComponent(typeof(InputProcessor))]
[U.RequireComponent(typeof(BoundedTouchRoutines))]
public class BoundedTouchProcessor2D : U.MonoBehaviour {
  public delegate void Routine();

  /// <summary>
  /// Edge length, in world units, of the cube tested around the pointer and drawn by RenderGizmo.
  /// </summary>
  [U.SerializeField]
  private float touchSize = 0.05f;
  private const float MAX_DISTANCE_FROM_START = 10.0f;

  [U.SerializeField] private U.Collider[] touchBounds;
  [U.SerializeField] private U.Collider2D[] touchBounds2d;

  private InputProcessor inputProcessor;
  private bool activated = true;
  private U.RaycastHit hit = new U.RaycastHit();
  private U.Bounds touchBox;

  private BoundedTouchRoutines routines;
  private bool touchStarted = false;
  private U.Vector3 touchStartPosition;
  private int fingerId;

  private bool mouseIsInside = false;

  void Awake() {
    Assertion.Assert(touchBounds.Length > 0 || touchBounds2d.Length > 0, 
        "Some collider bounds should be assigned.");
    inputProcessor = GetComponent<InputProcessor>();
    inputProcessor.SetInputProcess(ProcessInput);
    inputProcessor.SetInputRemovedProcess(ProcessRemovedInput);
    // Centred at the origin here; each hit test moves its centre to the pointer's world position.
    touchBox = new U.Bounds(
        VectorUtils.ZERO, new U.Vector3(touchSize, touchSize, touchSize));

    routines = GetComponent<BoundedTouchRoutines>();
    Assertion.AssertNotNull(routines);
  }

  private void ProcessInput() {
    if (!activated) {
      return;
    }
    UpdateMouse();
  }

  private void StartTouch(U.Vector3 position, int fingerId) {
    touchStarted = true;
    touchStartPosition = position;
    this.fingerId = fingerId;
    routines.NotifyTouchedInside();
  }

  /// <summary>
  /// While a finger is tracked, it checks only that finger. Otherwise a touch that begins over a
  /// collider starts tracking, and the last such touch in a frame wins.
  /// </summary>
  private void UpdateTouch() {
    if (touchStarted) {
      CheckCurrentTouch();
    } else {
      foreach (var touch in U.Input.touches) {
        if (touch.phase == U.TouchPhase.Began) {
          var position = new U.Vector3(touch.position.x, touch.position.y, 0.0f);
          if (IsTouchInsideACollider(position)) {
            StartTouch(position, touch.fingerId);
          }
        }
      }
    }
  }

  private void CheckCurrentTouch() {
    bool keepTouch = false;
    U.Vector3 touchPosition = VectorUtils.ZERO;
    // Only a Moved or Stationary phase within range keeps the touch. Any other phase, or the
    // finger disappearing, reports a release judged inside or outside the colliders.
    foreach (var touch in U.Input.touches) {
      if (touch.fingerId == fingerId) {
        touchPosition.x = touch.position.x;
        touchPosition.y = touch.position.y;
        
        if (touch.phase == U.TouchPhase.Moved || touch.phase == U.TouchPhase.Stationary) {
          keepTouch = CheckTouchDistance(touchPosition);
        }
        break;
      }
    }
    if (!keepTouch) {
      fingerId = -1;
      if (IsTouchInsideACollider(touchPosition)) {
        routines.NotifyTouchReleasedInside();
      } else {
        routines.NotifyTouchReleasedOutside();
      }
      touchStarted = false;
    }
  }

  /// <summary>
  /// Example: a start at (200, 50) and a current position of (207, 57) give 49 + 49 = 98, which is
  /// within the limit of 100, so moved inside fires. A position of (208, 57) gives 113 and drops
  /// the touch.
  /// </summary>
  private bool CheckTouchDistance(U.Vector3 touchPosition) {
    var distance = (touchPosition - touchStartPosition).sqrMagnitude;
    if (distance > MAX_DISTANCE_FROM_START * MAX_DISTANCE_FROM_START) {
      touchStarted = false;
      routines.NotifyTouchMovedOutside();
      return false;
    } else {
      routines.NotifyTouchMovedInside();
      return true;
    }
  }

  private void UpdateMouse() {
    var camera = inputProcessor.ReferenceCamera;
    CheckMouseMovement();
    if (U.Input.GetMouseButtonDown(0)) {
      if (IsTouchInsideACollider()) {
        touchStarted = true;
        touchStartPosition = U.Input.mousePosition;
        routines.NotifyTouchedInside();
      } else {
        routines.NotifyTouchedOutside();
      }
    }
    if (U.Input.GetMouseButton(0)) {
      if (!touchStarted) {
        return;
      }
      var distance = (U.Input.mousePosition - touchStartPosition).sqrMagnitude;
      // The press stays tracked when dragged out, so moved outside or moved inside fires on each
      // held frame and the release is still reported.
      if (distance > MAX_DISTANCE_FROM_START * MAX_DISTANCE_FROM_START) {
        routines.NotifyTouchMovedOutside();
      } else {
        routines.NotifyTouchMovedInside();
      }
    }
    if (U.Input.GetMouseButtonUp(0)) {
      if (!touchStarted) {
        return;
      }    
      if (IsTouchInsideACollider()) {
        routines.NotifyTouchReleasedInside();
      } else {
        routines.NotifyTouchReleasedOutside();
      }
      touchStarted = false;
    }
  }

  /// <summary>
  /// Fires enter or exit only when the pointer's inside state differs from the last pass.
  /// </summary>
  private void CheckMouseMovement() {
    if (mouseIsInside) {
      if (!IsTouchInsideACollider()) {
        routines.NotifyTouchExit();
        mouseIsInside = false;
      }
    } else if (IsTouchInsideACollider()) {
      routines.NotifyTouchEnter();
      mouseIsInside = true;
    }
  }

  private bool IsTouchInsideACollider() {
    return IsTouchInsideACollider(U.Input.mousePosition);
  }

  /// <summary>
  /// 3D colliders are tested by Intersects2D between their bounds and the touch box; 2D colliders
  /// are tested by OverlapPoint on the pointer's x and y. Either list may be null.
  /// </summary>
  private bool IsTouchInsideACollider(U.Vector3 screenPosition) {
    var touchPosition = inputProcessor.ReferenceCamera.ScreenToWorldPoint(screenPosition);
    touchBox.center = touchPosition;

    if (touchBounds != null) {
      for (int i = 0; i < touchBounds.Length; ++i) {
        if (touchBounds[i].bounds.Intersects2D(touchBox)) {
          return true;
        }
      }
    }
    if (touchBounds2d != null) {
      var touchPosition2d = new U.Vector2(touchPosition.x, touchPosition.y);
      for (int i = 0; i < touchBounds2d.Length; ++i) {
        if (touchBounds2d[i].OverlapPoint(touchPosition2d)) {
          return true;
        }
      }
    }

    return false;
  }

  /// <summary>
  /// Reports exit when the InputProcessor signals that its input was removed.
  /// </summary>
  private void ProcessRemovedInput() {
    routines.NotifyTouchExit();
  }

  void OnDrawGizmos() {
  }

  /// <summary>
  /// Draws a yellow cube of touchSize at this object and, during a press, the last tested touch box
  /// in magenta. The colour is reset to white afterwards.
  /// </summary>
  void RenderGizmo() {
      U.Gizmos.color = U.Color.yellow;
      U.Gizmos.DrawWireCube(
          transform.position, new U.Vector3(touchSize, touchSize, touchSize));
      U.Gizmos.color = U.Color.white;
    if (touchStarted) {
      U.Gizmos.color = U.Color.magenta;
      U.Gizmos.DrawWireCube(
          touchBox.center, 
          touchBox.size);
      U.Gizmos.color = U.Color.white;
    }
  }

  public void Activate() { activated = true; }
  public void Deactivate() { activated = false; }
}

}
