/*
 * Turns mouse input into touch-style events on the sibling BoundedTouchRoutines, using the
 * configured button and 3D or 2D colliders as the hit area. The sibling InputProcessor calls
 * ProcessInput and ProcessRemovedInput, which Awake registers. Each pass first reports enter and
 * exit as the pointer crosses the colliders, then press, drag and release. touchStarted and
 * touchStartPosition carry a press from the frame it began until its release.
 */
using System;
using U = UnityEngine;

using Common;

namespace Game {
// This requires a touch routines component.
[U.RequireComponent(typeof(InputProcessor))]
[U.RequireComponent(typeof(BoundedTouchRoutines))]
public class BoundedMouseProcessor : U.MonoBehaviour {
  public delegate void Routine();

  /// <summary>
  /// This is the drag limit in screen pixels, compared squared. A press at (100, 100) moved to
  /// (106, 108) gives 36 + 64 = 100 and stays inside, while (106, 109) gives 117 and counts as
  /// moved outside.
  /// </summary>
  private const float MAX_DISTANCE_FROM_START = 10.0f;

  [U.SerializeField] private int buttonId;
  [U.SerializeField] private U.Collider[] touchBounds;
  [U.SerializeField] private U.Collider2D[] touchBounds2d;

  private InputProcessor inputProcessor;
  private bool activated = true;
  private U.RaycastHit hit = new U.RaycastHit();

  private BoundedTouchRoutines routines;
  private bool touchStarted = false;
  private U.Vector3 touchStartPosition;

  /// <summary>
  /// Records whether the last pass found the pointer over a collider, so that enter and exit each
  /// fire once per crossing.
  /// </summary>
  private bool mouseIsInside = false;

  void Awake() {
    Assertion.Assert(touchBounds.Length > 0 || touchBounds2d.Length > 0, 
        "Some collider bounds should be assigned.");
    inputProcessor = GetComponent<InputProcessor>();
    inputProcessor.SetInputProcess(ProcessInput);
    inputProcessor.SetInputRemovedProcess(ProcessRemovedInput);

    routines = GetComponent<BoundedTouchRoutines>();
    Assertion.AssertNotNull(routines);
  }

  private void ProcessInput() {
    if (!activated) {
      return;
    }
    UpdateMouse();
  }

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
    // A press is tracked only if it begins over a collider; otherwise only the outside press is
    // reported.
    if (U.Input.GetMouseButtonDown(buttonId)) {
      if (IsTouchInsideACollider()) {
        touchStarted = true;
        touchStartPosition = U.Input.mousePosition;
        routines.NotifyTouchedInside();
      } else {
        routines.NotifyTouchedOutside();
      }
    }
    if (U.Input.GetMouseButton(buttonId)) {
      if (!touchStarted) {
        return;
      }
      var distance = (U.Input.mousePosition - touchStartPosition).sqrMagnitude;
      // Moving too far reports moved outside on every held frame but keeps the press, so the
      // release is still reported and judged by where the pointer is at that moment.
      if (distance > MAX_DISTANCE_FROM_START * MAX_DISTANCE_FROM_START) {
        routines.NotifyTouchMovedOutside();
      } else {
        routines.NotifyTouchMovedInside();
      }
    }
    if (U.Input.GetMouseButtonUp(buttonId)) {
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
  /// Converts the screen point to world space with the reference camera. It then tests the point
  /// against each 3D collider's bounding box and, using only x and y, against each 2D collider; the
  /// first match wins.
  /// </summary>
  private bool IsTouchInsideACollider(U.Vector3 screenPosition) {
    var touchPosition = inputProcessor.ReferenceCamera.ScreenToWorldPoint(screenPosition);

    if (touchBounds != null) {
      for (int i = 0; i < touchBounds.Length; ++i) {
        if (touchBounds[i].bounds.Contains(touchPosition)) {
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

  private void ProcessRemovedInput() {
    routines.NotifyTouchExit();
  }

  void OnDrawGizmos() {
  }

  public void Activate() { activated = true; }
  public void Deactivate() { activated = false; }
}

}
