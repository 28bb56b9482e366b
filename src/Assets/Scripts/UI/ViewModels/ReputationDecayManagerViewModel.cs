/*
 * Holds the reputation-decay manager's state: a ModelCenter reference and an observable list of
 * decay items, plus three commands that forward to the controller. Setting ModelCenter or adding
 * to DecayItems writes a back-reference to this manager into the child, so each child can reach
 * its parent. Write and Read persist both members only under deep serialization, in the same
 * order. Read rebuilds the list through the collection itself, where the add handler sets parent
 * links. FindReputationDecay gives callers a lookup by district identifier over the current list.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;

public class ReputationDecayManagerViewModel : ReputationDecayManagerViewModelBase
{
	public ReputationDecayManagerViewModel(ReputationDecayManagerControllerBase controller, bool initialize = true)
		: base(controller, initialize)
	{
	}

	public ReputationDecayManagerViewModel()
	{}

    /// <summary>
    /// Linear scan in list order. It returns the first item whose District.Identifier equals
    /// districtId, or null when none match or the list is empty. Every item reached must have a
    /// District with a non-null Identifier.
    /// </summary>
    public ReputationDecayViewModel FindReputationDecay(string districtId)
    {
        for (int i = 0; i < DecayItems.Count; i++)
        {
            if (DecayItems[i].District.Identifier.Equals(districtId))
            {
                return DecayItems[i];
            }
        }
        return null;
    }

    #region P<T> - ModelCenter

    public virtual P<ModelCenterViewModel> ModelCenterProperty { get { return _ModelCenterProperty; } }

	public virtual ModelCenterViewModel ModelCenter
	{
		get { return _ModelCenterProperty.Value; }
		set
		{
			 _ModelCenterProperty.Value = value;
			 if (value != null)
			 {
				 // Back-reference so the ModelCenter child knows its owner. A null assignment
				 // clears the value but leaves the old child's parent link as it was.
				 value.ParentReputationDecayManager = this;
			 }
		}
	}

    #endregion
	#region P<T> - DecayItems

    public virtual ModelCollection<ReputationDecayViewModel> DecayItems { get { return _DecayItemsProperty; } }

    #endregion

    #region Commands

    /// <summary>Command: AddDecayItem</summary>
	public virtual CommandWithSenderAndArgument<ReputationDecayManagerViewModel, ReputationDecayViewModel> AddDecayItem { get; set; }
    /// <summary>Command: ClearDecayItems</summary>
	public virtual CommandWithSender<ReputationDecayManagerViewModel> ClearDecayItems { get; set; }
    /// <summary>Command: ApplyReputationDecay</summary>
	public virtual CommandWithSender<ReputationDecayManagerViewModel> ApplyReputationDecay { get; set; }

    /// <summary>Wires up commands</summary>
    protected override void WireCommands(Controller controller)
    {
        // The controller must derive from ReputationDecayManagerControllerBase; otherwise the cast
        // yields null and the next line throws.
        var thisController = controller as ReputationDecayManagerControllerBase;

		AddDecayItem = new CommandWithSenderAndArgument<ReputationDecayManagerViewModel, ReputationDecayViewModel>(this, thisController.AddDecayItem);
		ClearDecayItems = new CommandWithSender<ReputationDecayManagerViewModel>(this, thisController.ClearDecayItems);
		ApplyReputationDecay = new CommandWithSender<ReputationDecayManagerViewModel>(this, thisController.ApplyReputationDecay);
    }

    #endregion

    // Write implementation
    public override void Write(ISerializerStream stream)
    {
        base.Write(stream);
        if (stream.DeepSerialize)
        {
			stream.SerializeObject("ModelCenter", ModelCenter);
        }
        if (stream.DeepSerialize)
        {
			stream.SerializeArray<ReputationDecayViewModel>("DecayItems", DecayItems);
        }
    }

    // Read implementation
    public override void Read(ISerializerStream stream)
    {
        base.Read(stream);
        if (stream.DeepSerialize)
        {
			ModelCenter = stream.DeserializeObject<ModelCenterViewModel>("ModelCenter");
        }
        if (stream.DeepSerialize)
        {
			// Clearing first makes the deserialized list replace, rather than extend, the items
			// already present.
			DecayItems.Clear();
            DecayItems.AddRange(stream.DeserializeObjectArray<ReputationDecayViewModel>("DecayItems"));
        }
    }

    public override void Unbind()
    {
        base.Unbind();
        _DecayItemsProperty.CollectionChanged -= DecayItemsCollectionChanged;
    }

    protected override void FillProperties(List<ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
		// The first flag is set for view-model references and the second only for collection
		// properties, the same pattern the other view models here follow.
		list.Add(new ViewModelPropertyInfo(_ModelCenterProperty, true, false, false, false));
        list.Add(new ViewModelPropertyInfo(_DecayItemsProperty, true, true, false, false));
    }

    protected override void FillCommands(List<ViewModelCommandInfo> list)
    {
        base.FillCommands(list);
		list.Add(new ViewModelCommandInfo("AddDecayItem", AddDecayItem) {ParameterType = typeof(ReputationDecayViewModel)});
		list.Add(new ViewModelCommandInfo("ClearDecayItems", ClearDecayItems) {ParameterType = typeof(void)});
		list.Add(new ViewModelCommandInfo("ApplyReputationDecay", ApplyReputationDecay) {ParameterType = typeof(void)});
    }

    #region Collection Handlers
    protected override void DecayItemsCollectionChanged(NotifyCollectionChangedEventArgs args)
    {
		// Only added items are handled, so removed items keep their ParentReputationDecayManager.
		foreach (ReputationDecayViewModel addedItem in args.NewItems.OfType<ReputationDecayViewModel>())
		{
			addedItem.ParentReputationDecayManager = this;
		}
	}
    #endregion

}
