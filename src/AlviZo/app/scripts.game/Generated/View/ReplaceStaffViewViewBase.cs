/*
 * Requests its model through CandidatesManagerController for a CandidatesManagerViewBase view and
 * adds no bindings of its own.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using UnityEngine;
using Random = UnityEngine.Random;

public class ReplaceStaffViewViewBase : CandidatesManagerViewBase {
    public ReplaceStaffViewViewBase () {
    }

    public override ViewModel CreateModel () {
        return RequestViewModel (GameManager.Container.Resolve< CandidatesManagerController > ());
    }

    public override void Bind () {
        base.Bind ();
    }
}
