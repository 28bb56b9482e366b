/*
 * Expel view backed by the container's ExpelController; when _BindDoExpel is true, Bind hooks the
 * Expel.DoExpel command to the overridable DoExpelExecuted.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using UnityEngine;
using Random = UnityEngine.Random;

public class AiExpelViewViewBase : ExpelViewBase {
    [UFToggleGroup("DoExpel")]
    [HideInInspector]
    public bool _BindDoExpel = true;

    public AiExpelViewViewBase () {
    }

    public override ViewModel CreateModel () {
        return RequestViewModel (GameManager.Container.Resolve< ExpelController > ());
    }

    /// <summary>
    /// Empty unless overridden; it is the reaction point after DoExpel runs.
    /// </summary>
    public virtual void DoExpelExecuted () {}

    public override void Bind () {
        base.Bind ();
        if (_BindDoExpel) {
            ViewBindings.BindCommandExecuted(this, Expel.DoExpel, DoExpelExecuted);
        }
    }
}
