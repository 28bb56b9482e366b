/// <summary>
/// Extends StaffActionViewModel with no fields of its own; Bind just runs the base Bind, and _DoHop
/// takes the derived HopViewModel as sender.
/// </summary>
[DiagramInfo("PartyAnimals")]
public class HopViewModelBase : StaffActionViewModel
{
    public HopViewModelBase(
        HopControllerBase controller,
        bool initialize=true) : base(controller, initialize) { }

    public HopViewModelBase() { }

    public override void Bind()
    {
        base.Bind();
    }

    protected CommandWithSender<HopViewModel> _DoHop;
}
