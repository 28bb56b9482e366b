using System;
using System.ComponentModel;
using System.Linq.Expressions;
using UnityEngine;
using Random = UnityEngine.Random;

public class PersistenceManagerViewViewBase : PersistenceManagerViewBase {
    public PersistenceManagerViewViewBase () {
    }

    /// <summary>
    /// Resolves PersistenceManagerController and requests this view's model through it.
    /// </summary>
    public override ViewModel CreateModel () {
        return RequestViewModel (GameManager.Container.Resolve< PersistenceManagerController > ());
    }

    public override void Bind () {
        base.Bind ();
    }
}
