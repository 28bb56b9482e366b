using UnityEngine;

/// <summary>
/// Please use HopView instead.
/// </summary>
[DiagramInfo("PartyAnimals")]
public abstract class HopViewBase : StaffActionViewBase
{
	#region Properties

	/// <summary>
	/// Gets the type of Hop view model.
	/// </summary>
	/// <value>The type of Hop view model.</value>
	public override System.Type ViewModelType
	{
        get { return typeof(HopViewModel); }
	}

    /// <summary>
    /// Gets or sets the current Hop view model.
    /// </summary>
    /// <value>The Hop view model.</value>
    public HopViewModel Hop
    {
        get { return (HopViewModel)ViewModelObject; }
        set { ViewModelObject = value; }
    }

	#endregion
	#region Methods

	/// <summary>
	/// Creates the Hop view model.
	/// </summary>
    /// <returns>The Hop view model.</returns>
	public override ViewModel CreateModel()
	{
        return RequestViewModel(GameManager.Container.Resolve<HopController>());
	}

	/// <summary>
	/// Initialize the Hop view model.
	/// </summary>
	/// <param name="viewModel">The Hop view model.</param>
	protected override void InitializeViewModel(ViewModel viewModel)
	{
        // Hop declares no fields of its own, so only the base class initialization applies.
        base.InitializeViewModel(viewModel);
	}
    /// <summary>
    /// Executes the HopViewModel.DoHop command.
    /// </summary>
    public virtual void ExecuteDoHop()
    {
        // Throws NullReferenceException if no HopViewModel is bound.
        this.ExecuteCommand(Hop.DoHop);
    }

        #endregion
}
