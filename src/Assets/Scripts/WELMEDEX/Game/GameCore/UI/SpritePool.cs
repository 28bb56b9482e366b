/*
 * Holds a name-to-sprite table built in Awake and exposes it through the query system under
 * queryId. Callers use ResolveSprite with an id and a name instead of holding a reference to the
 * pool, and the resolver exists from Awake until OnDestroy.
 */
using System;
using System.Collections.Generic;
using U = UnityEngine;

using Common;
using Common.Query;

namespace Game {
public class SpritePool : U.MonoBehaviour {
  [Serializable]
  public class SpriteEntry {
    public string Name {
        get {
            return name;
        }
    }
    public U.Sprite Sprite {
        get {
            return sprite;
        }
    }
    [U.SerializeField] private string name;
    [U.SerializeField] private U.Sprite sprite;
  }

  private Dictionary<string, U.Sprite> spriteMap = new Dictionary<string, U.Sprite>();
  [U.SerializeField] private SpriteEntry[] entries;
  [U.SerializeField] private string queryId;

  void Awake() {
    Assertion.Assert(entries.Length > 0);
    Assertion.AssertNotEmpty(queryId);

    foreach (var sprite in entries) {
      // A repeated name keeps the sprite of its last entry.
      spriteMap[sprite.Name] = sprite.Sprite;
    }

    QuerySystem.RegisterResolver(queryId, (request, result) => {
      var name = (string) request.GetParameter("Name");
      result.Set(Get(name));
    });
  }

  void OnDestroy() {
    QuerySystem.RemoveResolver(queryId);
  }

  /// <summary>
  /// A missing name fails the assertion; if that doesn't stop execution, the dictionary indexer
  /// throws KeyNotFoundException.
  /// </summary>
  public U.Sprite Get(string name) {
    Assertion.Assert(spriteMap.ContainsKey(name), 
        string.Format("Can't find sprite: {0}-{1}", 
        queryId, name));
    return spriteMap[name];
  }

  public static U.Sprite ResolveSprite(string queryId, string spriteName) {
    var request = QuerySystem.Start(queryId);
    request.AddParameter("Name", spriteName);
    return QuerySystem.Complete<U.Sprite>(request);
  }

  /// <summary>
  /// Needs a pool registered as "GetIssueIconSprite" that has an "Unknown" entry.
  /// </summary>
  public static U.Sprite ResolveUnknownSprite() {
    return ResolveSprite("GetIssueIconSprite", "Unknown");
  }
}
}
