/*
 * Tracks which staff member is currently selected and exposes three commands, SelectStaff,
 * SelectDefaultStaff and SelectStaffSilently, all forwarded to the controller. Assigning
 * SelectedStaff writes ParentStaffSelectionManager back into the chosen staff view model. Only the
 * selection is persisted, and only under deep serialization.
 */
using System.Collections.Generic;

public class StaffSelectionManagerViewModel : StaffSelectionManagerViewModelBase
{
	public StaffSelectionManagerViewModel(StaffSelectionManagerControllerBase controller, bool initialize = true)
		: base(controller, initialize)
	{
	}

	public StaffSelectionManagerViewModel()
	{}

    #region P<T> - SelectedStaff

    public virtual P<StaffViewModel> SelectedStaffProperty { get { return _SelectedStaffProperty; } }

	public virtual StaffViewModel SelectedStaff
	{
		get { return _SelectedStaffProperty.Value; }
		set
		{
			 // Each selected staff object gets its parent link. A previously selected one keeps
			 // pointing here after a new selection or a null assignment.
			 _SelectedStaffProperty.Value = value;
			 if (value != null)
			 {
				 value.ParentStaffSelectionManager = this;
			 }
		}
	}

    #endregion

    #region Commands

    /// <summary>Command: SelectStaff</summary>
	public virtual CommandWithSenderAndArgument<StaffSelectionManagerViewModel, StaffViewModel> SelectStaff { get; set; }
    /// <summary>Command: SelectDefaultStaff</summary>
	public virtual CommandWithSender<StaffSelectionManagerViewModel> SelectDefaultStaff { get; set; }
    /// <summary>Command: SelectStaffSilently</summary>
	public virtual CommandWithSenderAndArgument<StaffSelectionManagerViewModel, StaffViewModel> SelectStaffSilently { get; set; }

    /// <summary>Wires up commands</summary>
    protected override void WireCommands(Controller controller)
    {
        // The cast needs a StaffSelectionManagerControllerBase; with any other controller it is
        // null and the command wiring throws.
        var thisController = controller as StaffSelectionManagerControllerBase;

		SelectStaff = new CommandWithSenderAndArgument<StaffSelectionManagerViewModel, StaffViewModel>(this, thisController.SelectStaff);
		// SelectStaff and SelectStaffSilently share one signature, sender plus StaffViewModel; the
		// controller method each calls is the only difference here.
		SelectDefaultStaff = new CommandWithSender<StaffSelectionManagerViewModel>(this, thisController.SelectDefaultStaff);
		SelectStaffSilently = new CommandWithSenderAndArgument<StaffSelectionManagerViewModel, StaffViewModel>(this, thisController.SelectStaffSilently);
    }

    #endregion

    // Write implementation
    public override void Write(ISerializerStream stream)
    {
        base.Write(stream);
        if (stream.DeepSerialize)
        {
			stream.SerializeObject("SelectedStaff", SelectedStaff);
        }
    }

    // Read implementation
    public override void Read(ISerializerStream stream)
    {
        base.Read(stream);
        if (stream.DeepSerialize)
        {
			// Goes through the setter, so a restored selection also regains its
			// ParentStaffSelectionManager link.
			SelectedStaff = stream.DeserializeObject<StaffViewModel>("SelectedStaff");
        }
    }

    public override void Unbind()
    {
        base.Unbind();
    }

    protected override void FillProperties(List<ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
		list.Add(new ViewModelPropertyInfo(_SelectedStaffProperty, true, false, false, false));
    }

    protected override void FillCommands(List<ViewModelCommandInfo> list)
    {
        base.FillCommands(list);
		list.Add(new ViewModelCommandInfo("SelectStaff", SelectStaff) {ParameterType = typeof(StaffViewModel)});
		// typeof(void) marks the one command without an argument, unlike the two StaffViewModel
		// commands around it.
		list.Add(new ViewModelCommandInfo("SelectDefaultStaff", SelectDefaultStaff) {ParameterType = typeof(void)});
		list.Add(new ViewModelCommandInfo("SelectStaffSilently", SelectStaffSilently) {ParameterType = typeof(StaffViewModel)});
    }

}
