/*
 * Swaps a tk2dBaseSprite between touched and untouched sprite ids through the sibling
 * BoundedTouchRoutines. A press inside shows the touched id, and a drag outside or a release
 * inside restores the untouched one.
 */
using UnityEngine;

using Common;
using Common.Query;

namespace Game {
[RequireComponent(typeof(BoundedTouchRoutines))]
public class ChangeSpriteOnBoundedTouch : MonoBehaviour {
  [SerializeField]
  private tk2dBaseSprite sprite;
  [SerializeField]
  private string untouchedSpriteId;
  [SerializeField]
  private string touchedSpriteId;

  void Awake() {
    Assertion.AssertNotNull(sprite);
    Assertion.AssertNotNull(untouchedSpriteId);
    Assertion.AssertNotNull(touchedSpriteId);

    var routines = GetComponent<BoundedTouchRoutines>();
    Assertion.AssertNotNull(routines);
    
    routines.AddTouchedInsideAction(() => {
      ChangeSprite(touchedSpriteId);
    });
    routines.AddTouchMovedOutsideAction(() => {
      ChangeSprite(untouchedSpriteId);
    });
    routines.AddTouchReleasedInsideAction(() => {
      ChangeSprite(untouchedSpriteId);
    });
  }

  void ChangeSprite(string spriteId) {
    sprite.SetSprite(spriteId);
  }

  /// <summary>
  /// Replaces both ids and shows the untouched sprite at once. The routines registered in Awake
  /// read the fields when they run, so they pick up the new ids.
  /// </summary>
  public void SetSpriteIds(string untouchedSpriteId, string touchedSpriteId) {
    this.untouchedSpriteId = untouchedSpriteId;
    this.touchedSpriteId = touchedSpriteId;
    ChangeSprite(this.untouchedSpriteId);
  }
}
}
