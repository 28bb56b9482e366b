/*
 * Pushes one achievement's progress to Steam. Awake starts Prepare, which registers a
 * UserAchievementStored_t callback for logging. ValueChanged sets the achievement when its value
 * reaches MaxValue, and Update then calls StoreStats each frame until the store succeeds and the
 * achievement reads back as achieved. Recycle returns the object through its SwarmItem.
 */
using System.Collections;
using UnityEngine;

using Common;
using Common.Logger;
using Game;
using Steamworks;

public class SteamAchievementView : SteamAchievementViewViewBase, IRecyclable
{
    private static readonly BoolGameVariable STEAM_ENABLED = new BoolGameVariable("SteamEnabled");

    private Common.Logger.Logger logger = Common.Logger.Logger.GetInstance();
    private SwarmItem swarm;
   
    /// <summary>
    /// Pending-store flag. ValueChanged sets it, and Update clears it only after a successful store
    /// that reads back as achieved.
    /// </summary>
    private bool saveAchievement;
    private CGameID gameId;
    /// <summary>
    /// Kept in a field so the Steamworks callback registration stays referenced for the life of
    /// this object.
    /// </summary>
    private Callback<UserAchievementStored_t> userAchievementStoredCallback;

    public override void Awake() 
    {
        base.Awake();

        swarm = GetComponent<SwarmItem>();
        Assertion.AssertNotNull(swarm);

        if (STEAM_ENABLED.Value)
        {
            StartCoroutine(Prepare());
        }
    }

    private IEnumerator Prepare()
    {
        // Waits a single frame when Steam is not yet initialized, then continues either way.
        if (!SteamManager.Initialized)
        {
            yield return null;
        }

        gameId = new CGameID(SteamUtils.GetAppID());
        userAchievementStoredCallback = Callback<UserAchievementStored_t>.Create(OnAchievementStored);
    }

    private void OnAchievementStored(UserAchievementStored_t callback)
    {
        // Logs only events that match this game id and this achievement's ApiName; other stored
        // achievements are ignored.
        if ((ulong)gameId == callback.m_nGameID && callback.m_rgchAchievementName.Equals(Achievement.ApiName))
        {
            logger.Log("Achievement " + Achievement.ApiName + " was stored!");
        }
    }

    public override void ValueChanged(int value) 
    {
        if (string.IsNullOrEmpty(Achievement.ApiName))
        {
            return;
        }

        if (!STEAM_ENABLED.Value)
        {
            return;
        }

        if (!SteamManager.Initialized)
        {
            return;
        }

        // Progress below MaxValue does nothing. With MaxValue 10, values 0 to 9 are ignored, and
        // 10 or more set the achievement.
        if (value >= Achievement.MaxValue) 
        {
            bool isAchieved = false;
            // An achievement that is already unlocked is left alone, so no store is queued for it.
            SteamUserStats.GetAchievement(Achievement.ApiName, out isAchieved);
            if (isAchieved)
            {
                logger.Log("Achievement " + Achievement.ApiName + " already achieved.");
                return;
            }

            logger.Log("Setting achievement " + Achievement.ApiName);
            SteamUserStats.SetAchievement(Achievement.ApiName);
            saveAchievement = true;
        }
    }

    public override void Update() 
    {
        if (!STEAM_ENABLED.Value)
        {
            return;
        }

        if (!SteamManager.Initialized)
        {
            return;
        }

        if (saveAchievement)
        {
            // A failed StoreStats leaves the flag set, so the store is tried again on the next
            // frame.
            bool isSuccess = SteamUserStats.StoreStats();
            saveAchievement = !isSuccess;

            if (isSuccess)
            {
                bool isAchieved = false;
                SteamUserStats.GetAchievement(Achievement.ApiName, out isAchieved);
                if (isAchieved)
                {
                    logger.Log("Achievement " + Achievement.ApiName + " saved successfully!");
                }
                else
                {
                    logger.Log(string.Format("Achievement {0} was not saved on steam properly.", Achievement.ApiName));
                }

                // Even after a successful store, the flag stays set until the achievement reads
                // back as achieved.
                saveAchievement = !isAchieved;
            }
        }
    }

    public void Recycle() 
    {
        swarm.Recycle();
    }
}
