/// <summary>
/// Refers to a CandidatesManagerViewModel and declares three commands. Two of them set and change
/// the selected staff and take SelectedStaffData; the third sets up a candidate's staff from a
/// CandidateViewModel. Bind creates the one field after the base Bind runs.
/// </summary>
[DiagramInfo("PartyAnimals")]
public class StaffSelectionViewModelBase : ViewModel
{
    public StaffSelectionViewModelBase(
        StaffSelectionControllerBase controller,
        bool initialize=true) : base(controller, initialize) { }

    public StaffSelectionViewModelBase() { }

    public P<CandidatesManagerViewModel> _CandidatesManagerProperty;

    public override void Bind()
    {
        base.Bind();
        _CandidatesManagerProperty = new P<CandidatesManagerViewModel>(this, "CandidatesManager");
    }

    protected CommandWithSenderAndArgument<StaffSelectionViewModel, SelectedStaffData> _SetSelectedStaff;
    protected CommandWithSenderAndArgument<StaffSelectionViewModel, CandidateViewModel> _SetupCandidateStaff;
    protected CommandWithSenderAndArgument<StaffSelectionViewModel, SelectedStaffData> _ChangeSelectedStaff;
}
