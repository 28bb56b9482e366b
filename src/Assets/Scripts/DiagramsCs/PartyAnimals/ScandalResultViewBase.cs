/*
 * Binds a view to a ScandalResultViewModel, copies two serialized flags onto it, and exposes one
 * argument-free Clear command. The model comes from RequestViewModel with the
 * ScandalResultController resolved from GameManager.Container.
 */
using System;
using UnityEngine;

[DiagramInfo("PartyAnimals")]
public abstract class ScandalResultViewBase : ViewBase
{
    protected ScandalResultViewBase() : base()
    {

    }
    /// <summary>
    /// Both flags are set independently, so any combination, such as revealed but not scandalous,
    /// reaches the model unchanged.
    /// </summary>
    [UFGroup("View Model Properties")]
    [HideInInspector]
    public bool _Scandalous;
    [UFGroup("View Model Properties")]
    [HideInInspector]
    public bool _ScandalRevealed;

    public override Type ViewModelType
    {
        get
        {
            return typeof(ScandalResultViewModel);
        }
    }

    public ScandalResultViewModel ScandalResult
    {
        get
        {
            return (ScandalResultViewModel)ViewModelObject;
        }
        set
        {
            ViewModelObject = value;
        }
    }

    /// <summary>
    /// Creates an instance of a ViewModel
    /// </summary>
    /// <returns>ViewModel ScandalResultViewModel</returns>
    public override ViewModel CreateModel()
    {
        return RequestViewModel(GameManager.Container.Resolve<ScandalResultController>());
    }

    /// <summary>
    /// Override to initialize the ViewModel data
    /// </summary>
    protected override void InitializeViewModel(ViewModel viewModel)
    {
        // Throws InvalidCastException if the model is not a ScandalResultViewModel.
        var typedViewModel = (ScandalResultViewModel)viewModel;
        typedViewModel.Scandalous = _Scandalous;
        typedViewModel.ScandalRevealed = _ScandalRevealed;
    }


    public virtual void ExecuteClear()

    {
        // Only triggers the model's Clear command; it does not reapply the serialized flags.
        ExecuteCommand(ScandalResult.Clear);

    }

}
