/*
 * PeoplePower view backed by PeoplePowerController that, unless _BindDoPeoplePower is false, binds
 * the PeoplePower.DoPeoplePower command to the overridable DoPeoplePowerExecuted.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using UnityEngine;
using Random = UnityEngine.Random;

public class AiPeoplePowerViewViewBase : PeoplePowerViewBase {
    [UFToggleGroup("DoPeoplePower")]
    [HideInInspector]
    public bool _BindDoPeoplePower = true;

    public AiPeoplePowerViewViewBase () {
    }

    public override ViewModel CreateModel () {
        return RequestViewModel (GameManager.Container.Resolve< PeoplePowerController > ());
    }

    /// <summary>
    /// Empty by default; override it to react each time DoPeoplePower executes.
    /// </summary>
    public virtual void DoPeoplePowerExecuted () {}

    public override void Bind () {
        base.Bind ();
        if (_BindDoPeoplePower) {
            ViewBindings.BindCommandExecuted(this, PeoplePower.DoPeoplePower, DoPeoplePowerExecuted);
        }
    }
}
