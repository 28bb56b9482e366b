/// <summary>
/// Extends StaffActionViewModel with no fields of its own; Bind just runs the base Bind, and _DoDon
/// takes the derived DonViewModel as sender.
/// </summary>
[DiagramInfo("PartyAnimals")]
public class DonViewModelBase : StaffActionViewModel
{
    public DonViewModelBase(
        DonControllerBase controller,
        bool initialize=true) : base(controller, initialize) { }

    public DonViewModelBase() { }

    public override void Bind()
    {
        base.Bind();
    }

    protected CommandWithSender<DonViewModel> _DoDon;
}
