/*
 * Creates and recycles one SteamAchievementView per achievement added to or removed from the bound
 * collection, and only while the "SteamEnabled" game variable is true. Views are keyed by
 * achievement Identifier in a RecyclingContainer and parented under this object's transform.
 */
using UnityEngine;

using Common.Signal;

using Game;

public class SteamAchievementCenterView : SteamAchievementCenterViewViewBase
{
    private static readonly BoolGameVariable STEAM_ENABLED = new BoolGameVariable("SteamEnabled");

    private Transform selfTransform;
    private RecyclingContainer recycleContainer = new RecyclingContainer();

    public override void Awake() 
    {
        base.Awake();

        // The transform is cached once and used as the parent of each new view.
        selfTransform = transform;
    }

    public override void AchievementsAdded(AchievementViewModel achievement) 
    {
        if (!STEAM_ENABLED.Value)
        {
            return;
        }

        SteamAchievementView view = InstantiateView("SteamAchievementView", achievement) as SteamAchievementView;
        // The Identifier key is what AchievementsRemoved later passes to Recycle.
        recycleContainer.Add(achievement.Identifier, view);

        view.gameObject.name = achievement.ApiName + ".SteamAchievementView";
        view.gameObject.transform.parent = selfTransform;
    }

    public override void AchievementsRemoved(AchievementViewModel achievement) 
    {
        if (!STEAM_ENABLED.Value)
        {
            return;
        }

        recycleContainer.Recycle(achievement.Identifier);
    }
}
