/*
 * Hop view on the HopController's model that, unless _BindDoHop is false, calls DoHopExecuted
 * through a binding on the Hop.DoHop command.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using UnityEngine;
using Random = UnityEngine.Random;

public class AiHopViewViewBase : HopViewBase {
    [UFToggleGroup("DoHop")]
    [HideInInspector]
    public bool _BindDoHop = true;

    public AiHopViewViewBase () {
    }

    public override ViewModel CreateModel () {
        return RequestViewModel (GameManager.Container.Resolve< HopController > ());
    }

    /// <summary>
    /// A no-op hook; override it to respond once DoHop has executed.
    /// </summary>
    public virtual void DoHopExecuted () {}

    public override void Bind () {
        base.Bind ();
        if (_BindDoHop) {
            ViewBindings.BindCommandExecuted(this, Hop.DoHop, DoHopExecuted);
        }
    }
}
