/*
 * Links a staff-selection screen to a CandidatesManager and exposes three commands that forward to
 * the controller: two take SelectedStaffData and one takes a CandidateViewModel. Assigning
 * CandidatesManager sets that manager's ParentStaffSelection back to this object. Only the
 * CandidatesManager reference is serialized, and only when the stream is deep.
 */
using System.Collections.Generic;

public class StaffSelectionViewModel : StaffSelectionViewModelBase
{
	public StaffSelectionViewModel(StaffSelectionControllerBase controller, bool initialize = true)
		: base(controller, initialize)
	{
	}

	public StaffSelectionViewModel()
	{}

    #region P<T> - CandidatesManager

    public virtual P<CandidatesManagerViewModel> CandidatesManagerProperty { get { return _CandidatesManagerProperty; } }

	public virtual CandidatesManagerViewModel CandidatesManager
	{
		get { return _CandidatesManagerProperty.Value; }
		set
		{
			 // The value is stored before the back-link is written. A null assignment clears the
			 // reference but leaves the previous manager's ParentStaffSelection unchanged.
			 _CandidatesManagerProperty.Value = value;
			 if (value != null)
			 {
				 value.ParentStaffSelection = this;
			 }
		}
	}

    #endregion

    #region Commands

    /// <summary>Command: SetSelectedStaff</summary>
	public virtual CommandWithSenderAndArgument<StaffSelectionViewModel, SelectedStaffData> SetSelectedStaff { get; set; }
    /// <summary>Command: SetupCandidateStaff</summary>
	public virtual CommandWithSenderAndArgument<StaffSelectionViewModel, CandidateViewModel> SetupCandidateStaff { get; set; }
    /// <summary>Command: ChangeSelectedStaff</summary>
	public virtual CommandWithSenderAndArgument<StaffSelectionViewModel, SelectedStaffData> ChangeSelectedStaff { get; set; }

    /// <summary>Wires up commands</summary>
    protected override void WireCommands(Controller controller)
    {
        // Requires a StaffSelectionControllerBase; another controller type makes the cast null and
        // the first command construction throws.
        var thisController = controller as StaffSelectionControllerBase;

		// SetSelectedStaff and ChangeSelectedStaff share the SelectedStaffData signature and
		// differ only in the controller method they call.
		SetSelectedStaff = new CommandWithSenderAndArgument<StaffSelectionViewModel, SelectedStaffData>(this, thisController.SetSelectedStaff);
		SetupCandidateStaff = new CommandWithSenderAndArgument<StaffSelectionViewModel, CandidateViewModel>(this, thisController.SetupCandidateStaff);
		ChangeSelectedStaff = new CommandWithSenderAndArgument<StaffSelectionViewModel, SelectedStaffData>(this, thisController.ChangeSelectedStaff);
    }

    #endregion

    // Write implementation
    public override void Write(ISerializerStream stream)
    {
        base.Write(stream);
        if (stream.DeepSerialize)
        {
			stream.SerializeObject("CandidatesManager", CandidatesManager);
        }
    }

    // Read implementation
    public override void Read(ISerializerStream stream)
    {
        base.Read(stream);
        if (stream.DeepSerialize)
        {
			// Assigned through the setter so the restored manager regains its ParentStaffSelection
			// link; on a shallow read the current manager is kept.
			CandidatesManager = stream.DeserializeObject<CandidatesManagerViewModel>("CandidatesManager");
        }
    }

    public override void Unbind()
    {
        base.Unbind();
    }

    protected override void FillProperties(List<ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
		list.Add(new ViewModelPropertyInfo(_CandidatesManagerProperty, true, false, false, false));
    }

    protected override void FillCommands(List<ViewModelCommandInfo> list)
    {
        base.FillCommands(list);
		// The ParameterType entries mirror the argument types used in WireCommands and must change
		// with them.
		list.Add(new ViewModelCommandInfo("SetSelectedStaff", SetSelectedStaff) {ParameterType = typeof(SelectedStaffData)});
		list.Add(new ViewModelCommandInfo("SetupCandidateStaff", SetupCandidateStaff) {ParameterType = typeof(CandidateViewModel)});
		list.Add(new ViewModelCommandInfo("ChangeSelectedStaff", ChangeSelectedStaff) {ParameterType = typeof(SelectedStaffData)});
    }

}
