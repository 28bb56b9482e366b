/*
 * Abstract view base for a ParameterViewModel that carries a key/value string pair.
 * InitializeViewModel copies _Key and _Value onto the view model, and CreateModel requests it via
 * the ParameterController resolved from GameManager.Container.
 */
using System;

[DiagramInfo("PartyAnimals")]
public abstract class ParameterViewBase : ViewBase
{
#region Diagram Code
    [UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector]
    public string _Key;
    [UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector]
    public string _Value;
#endregion
    public override Type ViewModelType
    {
        get
        {
            return typeof(ParameterViewModel);
        }
    }

    public ParameterViewModel Parameter
    {
        get
        {
            return (ParameterViewModel)ViewModelObject;
        }
        set
        {
            ViewModelObject = value;
        }
    }

    public override ViewModel CreateModel()
    {
        return base.RequestViewModel(GameManager.Container.Resolve<ParameterController>());
    }

    protected override void InitializeViewModel(ViewModel viewModel)
    {
        var vm = (ParameterViewModel)viewModel;
#region Diagram Code
    // Both strings pass through unvalidated, so duplicate or empty keys are not caught here.
    vm.Key = _Key;
    vm.Value = _Value;
#endregion
    }
}
