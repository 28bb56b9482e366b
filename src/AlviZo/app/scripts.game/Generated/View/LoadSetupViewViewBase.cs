/*
 * Gives a ModelCenterViewBase view a model requested for the container's ModelCenterController and
 * adds no extra bindings.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using UnityEngine;
using Random = UnityEngine.Random;

public class LoadSetupViewViewBase : ModelCenterViewBase {
    public LoadSetupViewViewBase () {
    }

    public override ViewModel CreateModel () {
        return RequestViewModel (GameManager.Container.Resolve< ModelCenterController > ());
    }

    public override void Bind () {
        base.Bind ();
    }
}
