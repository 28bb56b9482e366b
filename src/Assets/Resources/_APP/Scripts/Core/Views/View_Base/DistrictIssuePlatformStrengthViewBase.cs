/*
 * Base view for a pair of integers, Candidate1 and Candidate2. CreateModel gets the model through
 * the resolved DistrictIssuePlatformStrengthController, and InitializeViewModel seeds it from two
 * hidden serialized fields. PlatformStrengthsViewBase links seven views of this kind by reference.
 */
using System;
using UnityEngine.UI;
using UnityEngine;

[DiagramInfo("PartyAnimals")]
public abstract class DistrictIssuePlatformStrengthViewBase : ViewBase
{


    [UFGroup("View Model Properties")]
    [HideInInspector]
    public int _Candidate1;

    [UFGroup("View Model Properties")]
    [HideInInspector]
    public int _Candidate2;


    public override Type ViewModelType
    {
        get { return typeof(DistrictIssuePlatformStrengthViewModel); }
    }

    public DistrictIssuePlatformStrengthViewModel DistrictIssuePlatformStrength
    {
        get { return (DistrictIssuePlatformStrengthViewModel)ViewModelObject; }
        set { ViewModelObject = value; }
    }

    public override ViewModel CreateModel()
    {
        return RequestViewModel(GameManager.Container.Resolve<DistrictIssuePlatformStrengthController>());
    }

    /// <summary>
    /// Copies both values unchanged, so a field left unset gives 0 for that candidate.
    /// </summary>
    protected override void InitializeViewModel(ViewModel viewModel)
    {
        var vm = (DistrictIssuePlatformStrengthViewModel)viewModel;
        vm.Candidate1 = _Candidate1;
        vm.Candidate2 = _Candidate2;
    }
}
