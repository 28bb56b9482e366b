/*
 * Acts as a hub between input processors and reacting components. Listeners subscribe through the
 * Add methods, and processors raise each kind of event through the matching Notify method. Each
 * event is a private multicast delegate, so listeners run in the order they were added, adding the
 * same routine twice runs it twice, and no method removes one.
 */
using UnityEngine;

using Common;

namespace Game {
// This routine is typically used by touch or mouse triggers to respond to touching in 2d.
public class BoundedTouchRoutines : MonoBehaviour {
  public delegate void Routine();

  public void AddTouchedInsideAction(Routine routine) {
    touchedInsideActions += routine;
  }
  public void NotifyTouchedInside() {
    InvokeRoutine(touchedInsideActions);
  }
  public void AddTouchedOutsideAction(Routine routine) {
    touchedOutsideActions += routine;
  }
  public void NotifyTouchedOutside() {
    InvokeRoutine(touchedOutsideActions);
  }
  public void AddTouchMovedOutsideAction(Routine routine) {
    touchMovedOutsideActions += routine;
  }
  public void NotifyTouchMovedOutside() {
    InvokeRoutine(touchMovedOutsideActions);
  }
  /// <summary>
  /// In the mouse processors that report drags, this fires on every held frame while the pointer is
  /// within range.
  /// </summary>
  public void AddTouchMovedInsideAction(Routine routine) {
    touchMovedInsideActions += routine;
  }
  public void AddTouchEnterAction(Routine routine) {
    touchEnterActions += routine;
  }
  public void NotifyTouchEnter() {
    InvokeRoutine(touchEnterActions);
  }
  public void AddTouchExitAction(Routine routine) {
    touchExitActions += routine;
  }
  public void NotifyTouchExit() {
    InvokeRoutine(touchExitActions);
  }

  public void NotifyTouchMovedInside() {
    InvokeRoutine(touchMovedInsideActions);
  }
  public void AddTouchReleasedInsideAction(Routine routine) {
    touchReleasedInsideActions += routine;
  }
  public void NotifyTouchReleasedInside() {
    InvokeRoutine(touchReleasedInsideActions);
  }
  public void AddTouchReleasedOutsideAction(Routine routine) {
    touchReleasedOutsideActions += routine;
  }
  public void NotifyTouchReleasedOutside() {
    InvokeRoutine(touchReleasedOutsideActions);
  }

  /// <summary>
  /// Skips events that have no subscribers, since invoking a null delegate would throw.
  /// </summary>
  private void InvokeRoutine(Routine routine) {
    if (routine != null) {
      routine();
    }
  }

  /// <summary>
  /// The events are private, so only the methods above can add to them or raise them.
  /// </summary>
  private event Routine touchedInsideActions;
  private event Routine touchedOutsideActions;
  private event Routine touchMovedOutsideActions;
  // Do this for every Moved touch.
  private event Routine touchMovedInsideActions;
  private event Routine touchReleasedInsideActions;
  private event Routine touchReleasedOutsideActions;

  private event Routine touchEnterActions;
  private event Routine touchExitActions;
}
}
