/*
 * Inspire view whose model comes from the container's InspireController; once base.Bind has run,
 * it hooks the Inspire.DoInspire command to DoInspireExecuted, unless _BindDoInspire is false.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using UnityEngine;
using Random = UnityEngine.Random;

public class AiInspireViewViewBase : InspireViewBase {
    [UFToggleGroup("DoInspire")]
    [HideInInspector]
    public bool _BindDoInspire = true;

    public AiInspireViewViewBase () {
    }

    public override ViewModel CreateModel () {
        return RequestViewModel (GameManager.Container.Resolve< InspireController > ());
    }

    /// <summary>
    /// Does nothing by default; a subclass overrides it to react after DoInspire runs.
    /// </summary>
    public virtual void DoInspireExecuted () {}

    public override void Bind () {
        base.Bind ();
        if (_BindDoInspire) {
            ViewBindings.BindCommandExecuted(this, Inspire.DoInspire, DoInspireExecuted);
        }
    }
}
