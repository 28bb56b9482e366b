using UnityEngine;

/// <summary>
/// District view with eight _Bind flags, one per binding in Bind, all true by default. Only the
/// property flags name a required change handler; the collection flags carry no
/// UFRequireInstanceMethod.
/// </summary>
public class DistrictIslandViewViewBase : DistrictViewBase
{

    [UFToggleGroup("Neighbors")]
    [HideInInspector]
    public bool _BindNeighbors = true;
    [UFToggleGroup("Blocked")]
    [HideInInspector]
    [UFRequireInstanceMethod("BlockedChanged")]
    public bool _BindBlocked = true;
    [UFToggleGroup("Scandals")]
    [HideInInspector]
    public bool _BindScandals = true;
    [UFToggleGroup("ReputationCollection")]
    [HideInInspector]
    public bool _BindReputationCollection = true;
    [UFToggleGroup("Selected")]
    [HideInInspector]
    [UFRequireInstanceMethod("SelectedChanged")]
    public bool _BindSelected = true;
    [UFToggleGroup("Penalties")]
    [HideInInspector]
    public bool _BindPenalties = true;
    [UFToggleGroup("Funds")]
    [HideInInspector]
    public bool _BindFunds = true;
    [UFToggleGroup("OwnershipSignal")]
    [HideInInspector]
    [UFRequireInstanceMethod("OwnershipSignalChanged")]
    public bool _BindOwnershipSignal = true;

    /// <summary>
    /// Resolves DistrictController from GameManager.Container on every call and lets
    /// RequestViewModel supply the model.
    /// </summary>
    public override ViewModel CreateModel()
    {
        var model = RequestViewModel(GameManager.Container.Resolve<DistrictController>());
        return model;
    }

    /// <summary>
    /// Called when a new value is added to the observable collection Neighbors.
    /// </summary>
    /// <param name="item">The item added to the collection.</param>
    public virtual void NeighborsAdded(string item)
    {
    }

    /// <summary>
    /// Called when a value is removed from the observable collection Neighbors.
    /// </summary>
    /// <param name="item">The item removed from the collection.</param>
    public virtual void NeighborsRemoved(string item)
    {
    }

    /// <summary>
    /// Called when Blocked is changed.
    /// </summary>
    /// <param name="value">The updated value that was assigned.</param>
    public virtual void BlockedChanged(bool value)
    {
    }

    /// <summary>
    /// Called when a new value is added to the observable collection Scandals.
    /// </summary>
    /// <param name="item">The item added to the collection.</param>
    public virtual void ScandalsAdded(ScandalViewModel item)
    {
    }

    /// <summary>
    /// Called when a value is removed from the observable collection Scandals.
    /// </summary>
    /// <param name="item">The item removed from the collection.</param>
    public virtual void ScandalsRemoved(ScandalViewModel item)
    {
    }

    /// <summary>
    /// Called when a new value is added to the observable collection ReputationCollection.
    /// </summary>
    /// <param name="item">The item added to the collection.</param>
    public virtual void ReputationCollectionAdded(ReputationViewModel item)
    {
    }

    /// <summary>
    /// Called when a value is removed from the observable collection ReputationCollection.
    /// </summary>
    /// <param name="item">The item removed from the collection.</param>
    public virtual void ReputationCollectionRemoved(ReputationViewModel item)
    {
    }

    /// <summary>
    /// Called when Selected is changed.
    /// </summary>
    /// <param name="value">The updated value that was assigned.</param>
    public virtual void SelectedChanged(bool value)
    {
    }

    /// <summary>
    /// Called when a new value is added to the observable collection Penalties.
    /// </summary>
    /// <param name="item">The item added to the collection.</param>
    public virtual void PenaltiesAdded(PenaltyViewModel item)
    {
    }

    /// <summary>
    /// Called when a value is removed from the observable collection Penalties.
    /// </summary>
    /// <param name="item">The item removed from the collection.</param>
    public virtual void PenaltiesRemoved(PenaltyViewModel item)
    {
    }

    /// <summary>
    /// Called when a new value is added to the observable collection Funds.
    /// </summary>
    /// <param name="item">The item added to the collection.</param>
    public virtual void FundsAdded(FundsViewModel item)
    {
    }

    /// <summary>
    /// Called when a value is removed from the observable collection Funds.
    /// </summary>
    /// <param name="item">The item removed from the collection.</param>
    public virtual void FundsRemoved(FundsViewModel item)
    {
    }

    /// <summary>
    /// Called when OwnershipSignal is changed.
    /// </summary>
    /// <param name="value">The updated value that was assigned.</param>
    public virtual void OwnershipSignalChanged(int value)
    {
    }

    /// <summary>
    /// Binds all bindings in this view.  Only applicable for self-bound views.
    /// </summary>
    public override void Bind()
    {
        // Base bindings are set up first.
        base.Bind();
        // Bindings are registered in the order the flags are declared. A block whose flag is false
        // is skipped, and its handlers are never hooked up.
        if (_BindNeighbors)
        {
            // Neighbors holds plain strings, so its handlers receive string values rather than
            // view models.
            ViewBindings.BindCollection<string>(this, District._NeighborsProperty, NeighborsAdded, NeighborsRemoved);
        }
        if (_BindBlocked)
        {
            ViewBindings.BindProperty<bool>(this, District._BlockedProperty, BlockedChanged, true);
        }
        if (_BindScandals)
        {
            ViewBindings.BindCollection<ScandalViewModel>(this, District._ScandalsProperty, ScandalsAdded, ScandalsRemoved);
        }
        if (_BindReputationCollection)
        {
            // Each collection needs both handlers. Overriding only the added handler leaves
            // removals going to the empty base method.
            ViewBindings.BindCollection<ReputationViewModel>(this, District._ReputationCollectionProperty, ReputationCollectionAdded, ReputationCollectionRemoved);
        }
        if (_BindSelected)
        {
            // Selected and Blocked are both bool properties but have separate flags and handlers,
            // so either can be turned off alone.
            ViewBindings.BindProperty<bool>(this, District._SelectedProperty, SelectedChanged, true);
        }
        if (_BindPenalties)
        {
            ViewBindings.BindCollection<PenaltyViewModel>(this, District._PenaltiesProperty, PenaltiesAdded, PenaltiesRemoved);
        }
        if (_BindFunds)
        {
            ViewBindings.BindCollection<FundsViewModel>(this, District._FundsProperty, FundsAdded, FundsRemoved);
        }
        if (_BindOwnershipSignal)
        {
            // OwnershipSignal is bound as an int property, so OwnershipSignalChanged receives the
            // new value.
            ViewBindings.BindProperty<int>(this, District._OwnershipSignalProperty, OwnershipSignalChanged, true);
        }
    }
}
