/*
 * Abstract view base for a VoteTallyViewModel holding three integer counts, for Candidate1,
 * Candidate2 and Undecided, copied from hidden serialized fields; it defines no commands.
 */
using System;

[DiagramInfo("PartyAnimals")]
public abstract class VoteTallyViewBase : ViewBase
{
#region Diagram Code
    [UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector]
    public int _Candidate1;
    [UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector]
    public int _Candidate2;
    [UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector]
    public int _Undecided;
#endregion
    public override Type ViewModelType
    {
        get
        {
            return typeof(VoteTallyViewModel);
        }
    }

    public VoteTallyViewModel VoteTally
    {
        get
        {
            return (VoteTallyViewModel)ViewModelObject;
        }
        set
        {
            ViewModelObject = value;
        }
    }

    public override ViewModel CreateModel()
    {
        // Defers to the base RequestViewModel, passing the VoteTallyController resolved from
        // GameManager.Container.
        return base.RequestViewModel(GameManager.Container.Resolve<VoteTallyController>());
    }

    protected override void InitializeViewModel(ViewModel viewModel)
    {
        // The counts are copied independently, with no check that they are non-negative or that
        // they sum to any total.
        var vm = (VoteTallyViewModel)viewModel;
#region Diagram Code
    vm.Candidate1 = _Candidate1;
    vm.Candidate2 = _Candidate2;
    vm.Undecided = _Undecided;
#endregion
    }
}
