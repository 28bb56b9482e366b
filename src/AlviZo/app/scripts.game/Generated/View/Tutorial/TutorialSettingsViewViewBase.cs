/*
 * Gives a TutorialManagerViewBase view a model requested for TutorialManagerController and binds
 * nothing beyond the base class.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using UnityEngine;
using Random = UnityEngine.Random;

public class TutorialSettingsViewViewBase : TutorialManagerViewBase {
    public TutorialSettingsViewViewBase () {
    }

    public override ViewModel CreateModel () {
        return RequestViewModel (GameManager.Container.Resolve< TutorialManagerController > ());
    }

    public override void Bind () {
        base.Bind ();
    }
}
