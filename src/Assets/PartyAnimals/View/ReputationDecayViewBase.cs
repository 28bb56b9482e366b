/*
 * Abstract view base for a ReputationDecayViewModel describing one decay entry: a district link,
 * an integer amount and a candidate id. InitializeViewModel seeds all three from hidden serialized
 * fields.
 */
using System;

[DiagramInfo("PartyAnimals")]
public abstract class ReputationDecayViewBase : ViewBase
{
#region Diagram Code
    [UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector]
    public ViewBase _District;
    [UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector]
    public int _DecayAmount;
    [UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector]
    public string _CandidateId;
#endregion
    public override Type ViewModelType
    {
        get
        {
            return typeof(ReputationDecayViewModel);
        }
    }

    public ReputationDecayViewModel ReputationDecay
    {
        get
        {
            return (ReputationDecayViewModel)ViewModelObject;
        }
        set
        {
            ViewModelObject = value;
        }
    }

    public override ViewModel CreateModel()
    {
        return base.RequestViewModel(GameManager.Container.Resolve<ReputationDecayController>());
    }

    protected override void InitializeViewModel(ViewModel viewModel)
    {
        var vm = (ReputationDecayViewModel)viewModel;
#region Diagram Code
    // The district link is null unless _District is set and its view already holds a
    // DistrictViewModel; the amount and id are copied with no range or null check.
    vm.District = _District == null ? null : _District.ViewModelObject as DistrictViewModel;
    vm.DecayAmount = _DecayAmount;
    vm.CandidateId = _CandidateId;
#endregion
    }
}
