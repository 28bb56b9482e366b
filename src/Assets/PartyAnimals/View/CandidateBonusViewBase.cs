/*
 * Abstract Unity view base that binds a CandidateBonusViewModel. InitializeViewModel copies its
 * four hidden, serialized string fields onto the view model's Id, Type, DisplayTextId and MatchId.
 * CreateModel asks the base class for a view model, passing the CandidateBonusController resolved
 * from GameManager.Container.
 */
using System;

[DiagramInfo("PartyAnimals")]
public abstract class CandidateBonusViewBase : ViewBase
{
#region Diagram Code
    [UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector]
    public string _Id;
    [UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector]
    public string _Type;
    [UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector]
    public string _DisplayTextId;
    [UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector]
    public string _MatchId;
#endregion
    public override Type ViewModelType
    {
        get
        {
            return typeof(CandidateBonusViewModel);
        }
    }

    public CandidateBonusViewModel CandidateBonus
    {
        get
        {
            // The cast throws if ViewModelObject holds a view model of another type, while a null
            // ViewModelObject simply yields null.
            return (CandidateBonusViewModel)ViewModelObject;
        }
        set
        {
            ViewModelObject = value;
        }
    }

    public override ViewModel CreateModel()
    {
        return base.RequestViewModel(GameManager.Container.Resolve<CandidateBonusController>());
    }

    protected override void InitializeViewModel(ViewModel viewModel)
    {
        var vm = (CandidateBonusViewModel)viewModel;
#region Diagram Code
    vm.Id = _Id;
    vm.Type = _Type;
    vm.DisplayTextId = _DisplayTextId;
    vm.MatchId = _MatchId;
#endregion
    }
}
