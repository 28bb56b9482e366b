/*
 * Shows the details window for the opponent's actions. On the show-details signal, it recycles the
 * old entries and pads the action list so every enemy staff member has an entry. It then requests
 * one pooled prefab per action, chosen through DISPLAY_MAP, and parents each under
 * actionEntriesParent. The enemy is always Candidate2 of the notification's model center.
 */
using System.Collections.Generic;
using Common;
using Common.Signal;
using Common.Utils;
using Game;
using UnityEngine;

public class EnemyActionNotificationView : EnemyActionNotificationViewViewBase
{
    /// <summary>
    /// Maps an action name to a prefab id in the pool; several actions share a prefab, and a name
    /// missing here fails the assertion in AddDisplay.
    /// </summary>
    private static readonly Dictionary<string, string> DISPLAY_MAP = new Dictionary<string, string>
    {
        { "RaiseFunds", "RaiseFundsActionEntry" },
        { "Bribe", "ReputationActionEntry" },
        { "Campaign", "ReputationActionEntry" },
        { "Rally", "ConcernActionEntry" },
        { "Blockade", "TextActionEntry" },
        { "Fabricate", "CandidatesScandalsActionEntry" },
        { "Threaten", "StaffTextActionEntry" },
        { "Gift", "RelationshipActionEntry" },
        { "Settle", "ScandalActionEntry" },
        { "Investigate", "ScandalActionEntry" },
        { "Expel", "StaffTextActionEntry" },
        { "Report", "ReputationActionEntry" },
        { "PeoplePower", "ReputationActionEntry" },
        { "Inspire", "TextActionEntry" },
        { "Hop", "TextActionEntry" },
        { "Nothing", "TextActionEntry" }
    };

    /// <summary>
    /// Entries currently shown; they are recycled and cleared each time the display is rebuilt.
    /// </summary>
    private SimpleList<ActionEntryDisplay> displays = new SimpleList<ActionEntryDisplay>();
    
    [SerializeField] private PrefabManager actionEntriesPool;
    [SerializeField] private Transform actionEntriesParent;
    [SerializeField] private NotificationWindowBehaviour behaviour;

    public override void Awake()
    {
        base.Awake();

        Assertion.AssertNotNull(actionEntriesPool);
        Assertion.AssertNotNull(actionEntriesParent);
        Assertion.AssertNotNull(behaviour);

        GameSignals.SHOW_ENEMY_ACTION_NOTIFICATION_DETAILS.AddListener(ShowEnemyActionDetails);
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        GameSignals.SHOW_ENEMY_ACTION_NOTIFICATION_DETAILS.RemoveListener(ShowEnemyActionDetails);
    }

    private void ShowEnemyActionDetails(ISignalParameters parameters)
    {
        EnemyActionNotificationViewModel enemyActionNotif = parameters.GetParameter("EnemyActionNotificationViewModel") as EnemyActionNotificationViewModel;

        UpdateDisplay(enemyActionNotif);
        behaviour.Show();
    }

    private void UpdateDisplay(EnemyActionNotificationViewModel enemyActionNotif)
    {
        RecycleDisplays();
        
        CandidatesManagerViewModel candidatesManager = enemyActionNotif.ParentNotificationCenter.ModelCenter.CandidatesManager;
        CandidateViewModel enemy = candidatesManager.Candidate2;

        // Padding runs only when there are fewer actions than staff. AddNothingAction skips staff
        // who already have an action, so 3 staff with 2 actions get one Nothing entry for the
        // missing member.
        if (enemyActionNotif.ParentNotificationCenter.OpponentActions.Count < enemy.StaffList.Count)
        {
            for (int i = 0; i < enemy.StaffList.Count; i++)
            {
                AddNothingAction(enemyActionNotif, enemy.StaffList[i]);
            }
        }

        // After padding, there must be exactly one action per enemy staff member.
        Assertion.Assert(enemyActionNotif.ParentNotificationCenter.OpponentActions.Count == enemy.StaffList.Count);

        for (int i = 0; i < enemyActionNotif.ParentNotificationCenter.OpponentActions.Count; i++)
        {
            ActionEntryViewModel entry = enemyActionNotif.ParentNotificationCenter.OpponentActions[i];
            AddDisplay(entry);
        }
    }

    private void AddNothingAction(EnemyActionNotificationViewModel enemyActionNotif, StaffViewModel staff)
    {
        if (HasActionNotification(enemyActionNotif, staff))
        {
            return;
        }
        
        ExecuteAddOpponentNothingAction(staff);
    }

    /// <summary>
    /// Linear search of the opponent actions for one whose StaffId equals the staff identifier.
    /// </summary>
    private bool HasActionNotification(EnemyActionNotificationViewModel enemyActionNotif, StaffViewModel staff)
    {
        for (int i = 0; i < enemyActionNotif.ParentNotificationCenter.OpponentActions.Count; i++)
        {
            if (enemyActionNotif.ParentNotificationCenter.OpponentActions[i].StaffId.Equals(staff.Identifier))
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Each shown entry is recycled before the list is cleared, so the pool gets its objects back.
    /// </summary>
    private void RecycleDisplays()
    {
        for (int i = 0; i < displays.Count; i++)
        {
            displays[i].Recycle();
        }

        displays.Clear();
        Assertion.Assert(displays.Count == 0);
    }

    private void AddDisplay(ActionEntryViewModel entry)
    {
        Assertion.Assert(DISPLAY_MAP.ContainsKey(entry.ActionName), "No display entry found for: "+entry.ActionName);

        string prefabId = DISPLAY_MAP[entry.ActionName];
        // The prefab is requested from the pool by id, its display is updated with the entry, and
        // it is then parented under actionEntriesParent and tracked for the next recycle.
        GameObject prefab = actionEntriesPool.Request(prefabId);
        ActionEntryDisplay display = prefab.GetComponent<ActionEntryDisplay>();
        Assertion.AssertNotNull(display);

        display.UpdateDisplay(entry);
        prefab.transform.parent = actionEntriesParent;
        displays.Add(display);
    }
}
