/*
 * Reports presses on a set of 3D colliders to the sibling BoundedTouchRoutines, choosing them by a
 * raycast from the reference camera. The sibling InputProcessor calls ProcessInput, which handles
 * mouse button 0 while the component is activated. UpdateTouch holds matching logic for finger
 * touches and follows one fingerId at a time. touchStarted and touchStartPosition carry a press
 * until it is released or dragged too far, which cancels it.
 */
using U = UnityEngine;

using Common;

namespace Game {
// This requires a touch routines component.
[U.RequireComponent(typeof(InputProcessor))]
[U.RequireComponent(typeof(BoundedTouchRoutines))]
public class BoundedTouchProcessor : U.MonoBehaviour {
  public delegate void Routine();

  /// <summary>
  /// Drag limit in screen pixels; it is compared squared, against 100.
  /// </summary>
  private const float MAX_DISTANCE_FROM_START = 10.0f;

  [U.SerializeField] private U.Collider[] touchBounds;
  [U.SerializeField] private U.LayerMask raycastMask;

  private InputProcessor inputProcessor;
  private bool activated = true;
  private U.RaycastHit hit = new U.RaycastHit();

  private BoundedTouchRoutines routines;
  private bool touchStarted = false;
  private U.Vector3 touchStartPosition;
  /// <summary>
  /// The finger being followed; it is set to -1 once that finger's touch ends.
  /// </summary>
  private int fingerId;

  void Awake() {
    Assertion.Assert(touchBounds.Length > 0, "Some collider bounds should be assigned.");
    routines = GetComponent<BoundedTouchRoutines>();
    Assertion.AssertNotNull(routines);

    inputProcessor = GetComponent<InputProcessor>();
    inputProcessor.SetInputProcess(ProcessInput);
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

  private void UpdateTouch() {
    if (touchStarted) {
      CheckCurrentTouch();
    } else {
      // Only touches that begin over a collider start tracking; if several do so in one frame, the
      // last one wins.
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
    // A Moved or Stationary phase within range keeps the touch; any other phase, or a finger that
    // is no longer listed, ends it.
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
  /// Beyond the limit the touch is dropped and moved outside fires once; nothing fires while the
  /// touch stays within range.
  /// </summary>
  private bool CheckTouchDistance(U.Vector3 touchPosition) {
    var distance = (touchPosition - touchStartPosition).sqrMagnitude;
    if (distance > MAX_DISTANCE_FROM_START * MAX_DISTANCE_FROM_START) {
      touchStarted = false;
      routines.NotifyTouchMovedOutside();
      return false;
    }
    return true;
  }

  private void UpdateMouse() {
    var camera = inputProcessor.ReferenceCamera;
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
      // Dragging more than 10 pixels cancels the press. Moved outside fires once, and because
      // touchStarted is cleared, the later release is ignored.
      if (distance > MAX_DISTANCE_FROM_START * MAX_DISTANCE_FROM_START) {
        touchStarted = false;
        routines.NotifyTouchMovedOutside();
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

  private bool IsTouchInsideACollider() {
    return IsTouchInsideACollider(U.Input.mousePosition);
  }

  /// <summary>
  /// Casts a ray of up to 100 units against raycastMask. It succeeds only if the first collider hit
  /// is one of touchBounds, so a masked collider in front blocks the press.
  /// </summary>
  private bool IsTouchInsideACollider(U.Vector3 screenPosition) {
    if (inputProcessor == null) {
      U.Debug.Log("Null inputProcessor: " + gameObject.name);
    }
    var ray = inputProcessor.ReferenceCamera.ScreenPointToRay(screenPosition);
    if (U.Physics.Raycast(ray, out hit, 100, raycastMask.value)) {
      return Contains(hit.collider);
    }
    return false;
  }

  private bool Contains(U.Collider collider) {
    for (int i = 0; i < touchBounds.Length; ++i) {
      if (touchBounds[i] == collider) {
        return true;
      }
    }
    return false;
  }

  void OnDrawGizmos() {
  }

  void RenderGizmo() {
  }

  public void Activate() { activated = true; }
  public void Deactivate() { activated = false; }
}

}
