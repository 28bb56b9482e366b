/*
 * Builds its view model from the plain MoveController resolved from GameManager.Container and
 * binds only what MoveViewBase binds; no separate extra-move controller is used.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using UnityEngine;
using Random = UnityEngine.Random;

public class ExtraMoveActionResolverViewViewBase : MoveViewBase {
    public ExtraMoveActionResolverViewViewBase () {
    }

    public override ViewModel CreateModel () {
        return RequestViewModel (GameManager.Container.Resolve< MoveController > ());
    }

    public override void Bind () {
        base.Bind ();
    }
}
