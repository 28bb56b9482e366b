/*
 * Tutorial manager view backed by TutorialManagerController that, unless _BindOpen is false, calls
 * the overridable OpenExecuted through a binding on the TutorialManager.Open command.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using UnityEngine;
using Random = UnityEngine.Random;

public class TutorialManagerViewViewBase : TutorialManagerViewBase {
    [UFToggleGroup("Open")]
    [HideInInspector]
    public bool _BindOpen = true;

    public TutorialManagerViewViewBase () {
    }

    public override ViewModel CreateModel () {
        return RequestViewModel (GameManager.Container.Resolve< TutorialManagerController > ());
    }

    /// <summary>
    /// Empty by default; override it to react each time Open executes.
    /// </summary>
    public virtual void OpenExecuted () {}

    public override void Bind () {
        base.Bind ();
        if (_BindOpen) {
            ViewBindings.BindCommandExecuted(this, TutorialManager.Open, OpenExecuted);
        }
    }
}
