/*
 * Shows CampaignManager state from the CampaignManagerController's view model; after the base
 * bindings, it binds the integer DayCount property to DayCountChanged when _BindDayCount is true.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using UnityEngine;
using Random = UnityEngine.Random;

public class ElectionActionsViewViewBase : CampaignManagerViewBase {
    [UFToggleGroup("DayCount")]
    [HideInInspector]
    [UFRequireInstanceMethod("DayCountChanged")]
    public bool _BindDayCount = true;

    public ElectionActionsViewViewBase () {
    }

    public override ViewModel CreateModel () {
        return RequestViewModel (GameManager.Container.Resolve< CampaignManagerController > ());
    }

    /// <summary>
    /// Gets the current DayCount whenever the binding fires; empty here, so a subclass override
    /// decides what the day count drives.
    /// </summary>
    public virtual void DayCountChanged (int value) {
    }

    public override void Bind () {
        base.Bind ();
        if (_BindDayCount) {
            ViewBindings.BindProperty< int >(this, CampaignManager._DayCountProperty, DayCountChanged, true);
        }
    }
}
