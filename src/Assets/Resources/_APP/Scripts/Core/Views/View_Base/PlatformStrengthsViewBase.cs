/*
 * Base view that groups seven DistrictIssuePlatformStrength views, one per issue, under a
 * PlatformStrengthsViewModel. Its hidden fields are typed as ViewBase, so any view can be assigned
 * in the scene. InitializeViewModel keeps a link only when that view's model is a
 * DistrictIssuePlatformStrengthViewModel. CreateModel gets the model through the resolved
 * PlatformStrengthsController, and the class has no commands.
 */
using System;
using UnityEngine.UI;
using UnityEngine;

[DiagramInfo("PartyAnimals")]
public abstract class PlatformStrengthsViewBase : ViewBase
{


    /// <summary>
    /// The referenced views must already have their models when this view initializes, or the
    /// matching link becomes null.
    /// </summary>
    [UFGroup("View Model Properties")]
    [HideInInspector]
    public ViewBase _Employment;

    [UFGroup("View Model Properties")]
    [HideInInspector]
    public ViewBase _Environment;

    [UFGroup("View Model Properties")]
    [HideInInspector]
    public ViewBase _LawOrder;

    [UFGroup("View Model Properties")]
    [HideInInspector]
    public ViewBase _PublicWorks;

    [UFGroup("View Model Properties")]
    [HideInInspector]
    public ViewBase _Education;

    [UFGroup("View Model Properties")]
    [HideInInspector]
    public ViewBase _Health;

    [UFGroup("View Model Properties")]
    [HideInInspector]
    public ViewBase _Religion;


    public override Type ViewModelType
    {
        get { return typeof(PlatformStrengthsViewModel); }
    }

    public PlatformStrengthsViewModel PlatformStrengths
    {
        get { return (PlatformStrengthsViewModel)ViewModelObject; }
        set { ViewModelObject = value; }
    }

    public override ViewModel CreateModel()
    {
        return RequestViewModel(GameManager.Container.Resolve<PlatformStrengthsController>());
    }

    protected override void InitializeViewModel(ViewModel viewModel)
    {
        var vm = (PlatformStrengthsViewModel)viewModel;
        // For example, a null _Employment gives null. A view bound to a DistrictIssuesViewModel
        // also gives null, because the as cast fails quietly instead of throwing.
        vm.Employment = _Employment == null ? null : _Employment.ViewModelObject as DistrictIssuePlatformStrengthViewModel;
        vm.Environment = _Environment == null ? null : _Environment.ViewModelObject as DistrictIssuePlatformStrengthViewModel;
        vm.LawOrder = _LawOrder == null ? null : _LawOrder.ViewModelObject as DistrictIssuePlatformStrengthViewModel;
        vm.PublicWorks = _PublicWorks == null ? null : _PublicWorks.ViewModelObject as DistrictIssuePlatformStrengthViewModel;
        vm.Education = _Education == null ? null : _Education.ViewModelObject as DistrictIssuePlatformStrengthViewModel;
        vm.Health = _Health == null ? null : _Health.ViewModelObject as DistrictIssuePlatformStrengthViewModel;
        vm.Religion = _Religion == null ? null : _Religion.ViewModelObject as DistrictIssuePlatformStrengthViewModel;
    }
}
