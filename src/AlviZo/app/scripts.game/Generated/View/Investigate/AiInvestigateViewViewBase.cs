/*
 * Investigate view on InvestigateController's model that, when _BindDoInvestigate is true, binds
 * the Investigate.DoInvestigate command to DoInvestigateExecuted after the base bindings.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using UnityEngine;
using Random = UnityEngine.Random;

public class AiInvestigateViewViewBase : InvestigateViewBase {
    [UFToggleGroup("DoInvestigate")]
    [HideInInspector]
    public bool _BindDoInvestigate = true;

    public AiInvestigateViewViewBase () {
    }

    public override ViewModel CreateModel () {
        return RequestViewModel (GameManager.Container.Resolve< InvestigateController > ());
    }

    /// <summary>
    /// Does nothing unless overridden; a subclass puts its post-investigation reaction here.
    /// </summary>
    public virtual void DoInvestigateExecuted () {}

    public override void Bind () {
        base.Bind ();
        if (_BindDoInvestigate) {
            ViewBindings.BindCommandExecuted(this, Investigate.DoInvestigate, DoInvestigateExecuted);
        }
    }
}
