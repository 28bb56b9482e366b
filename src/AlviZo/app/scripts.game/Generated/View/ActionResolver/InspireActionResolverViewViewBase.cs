using System;
using System.ComponentModel;
using System.Linq.Expressions;
using UnityEngine;
using Merge;
using Brinolor.Utility;
using Random = UnityEngine.Random;
using RootMotion.FinalIK;

public class InspireActionResolverViewViewBase : InspireViewBase {
    public InspireActionResolverViewViewBase () {
    }

    public override ViewModel CreateModel () {
        return RequestViewModel (GameManager.Container.Resolve< InspireController > ());
    }

    public override void Bind () {
        base.Bind ();
    }
}
