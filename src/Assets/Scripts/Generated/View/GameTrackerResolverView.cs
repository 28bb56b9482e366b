/*
 * Adds only an empty constructor to its generated base class.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Common;
using Common.Query;
using Common.Signal;
using Game;

public class GameTrackerResolverView : GameTrackerResolverViewViewBase
{
    public GameTrackerResolverView()
    {

    }
}
