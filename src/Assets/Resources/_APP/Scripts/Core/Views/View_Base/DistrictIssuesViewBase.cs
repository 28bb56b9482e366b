/*
 * Base view for seven issue values, each a plain int stored in a hidden serialized field.
 * CreateModel gets the model through the resolved DistrictIssuesController, and
 * InitializeViewModel copies each field into the property of the same name on
 * DistrictIssuesViewModel. It has no commands.
 */
using System;
using UnityEngine.UI;
using UnityEngine;

[DiagramInfo("PartyAnimals")]
public abstract class DistrictIssuesViewBase : ViewBase
{


    /// <summary>
    /// These issue names match the ones in PlatformStrengthsViewBase, which holds view references
    /// instead of ints.
    /// </summary>
    [UFGroup("View Model Properties")]
    [HideInInspector]
    public int _Employment;

    [UFGroup("View Model Properties")]
    [HideInInspector]
    public int _Environment;

    [UFGroup("View Model Properties")]
    [HideInInspector]
    public int _LawOrder;

    [UFGroup("View Model Properties")]
    [HideInInspector]
    public int _PublicWorks;

    [UFGroup("View Model Properties")]
    [HideInInspector]
    public int _Education;

    [UFGroup("View Model Properties")]
    [HideInInspector]
    public int _Health;

    [UFGroup("View Model Properties")]
    [HideInInspector]
    public int _Religion;


    public override Type ViewModelType
    {
        get { return typeof(DistrictIssuesViewModel); }
    }

    public DistrictIssuesViewModel DistrictIssues
    {
        get { return (DistrictIssuesViewModel)ViewModelObject; }
        set { ViewModelObject = value; }
    }

    public override ViewModel CreateModel()
    {
        return RequestViewModel(GameManager.Container.Resolve<DistrictIssuesController>());
    }

    /// <summary>
    /// A straight one-to-one copy with no range checks, so a field left unset in the scene yields 0
    /// for that issue.
    /// </summary>
    protected override void InitializeViewModel(ViewModel viewModel)
    {
        var vm = (DistrictIssuesViewModel)viewModel;
        vm.Employment = _Employment;
        vm.Environment = _Environment;
        vm.LawOrder = _LawOrder;
        vm.PublicWorks = _PublicWorks;
        vm.Education = _Education;
        vm.Health = _Health;
        vm.Religion = _Religion;
    }
}
