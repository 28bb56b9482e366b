/*
 * Settle view on SettleController's model that, when _BindDoSettle is true, binds the
 * Settle.DoSettle command to DoSettleExecuted after the base bindings.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using UnityEngine;
using Random = UnityEngine.Random;

public class AiSettleViewViewBase : SettleViewBase {
    [UFToggleGroup("DoSettle")]
    [HideInInspector]
    public bool _BindDoSettle = true;

    public AiSettleViewViewBase () {
    }

    public override ViewModel CreateModel () {
        return RequestViewModel (GameManager.Container.Resolve< SettleController > ());
    }

    /// <summary>
    /// A no-op hook; subclasses override it to respond after DoSettle runs.
    /// </summary>
    public virtual void DoSettleExecuted () {}

    public override void Bind () {
        base.Bind ();
        if (_BindDoSettle) {
            ViewBindings.BindCommandExecuted(this, Settle.DoSettle, DoSettleExecuted);
        }
    }
}
