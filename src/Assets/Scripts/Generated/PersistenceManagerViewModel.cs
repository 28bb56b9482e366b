/*
 * Holds references to the model center and events system view models plus a file name. It declares
 * a save command, a load command and three load-processing commands, all typed on
 * PersistenceManagerViewModel. Bind runs the base Bind first and then creates the three fields.
 */
using System;

[DiagramInfo("PartyAnimals")]
public class PersistenceManagerViewModelBase : ViewModel
{
    public PersistenceManagerViewModelBase(
        PersistenceManagerControllerBase controller,
        bool initialize=true) : base(controller, initialize) { }

    public PersistenceManagerViewModelBase() { }

    public P<ModelCenterViewModel> _ModelCenterProperty;
    public P<EventsSystemViewModel> _EventsSystemProperty;
    public P<String> _FileNameProperty;

    public override void Bind()
    {
        base.Bind();
        _ModelCenterProperty = new P<ModelCenterViewModel>(this, "ModelCenter");
        _EventsSystemProperty = new P<EventsSystemViewModel>(this, "EventsSystem");
        _FileNameProperty = new P<String>(this, "FileName");
    }

    /// <summary>
    /// _Save and _Load each take a String argument; the three _ProcessLoad commands take only their
    /// sender.
    /// </summary>
    protected CommandWithSenderAndArgument<PersistenceManagerViewModel, String> _Save;
    protected CommandWithSenderAndArgument<PersistenceManagerViewModel, String> _Load;
    protected CommandWithSender<PersistenceManagerViewModel> _ProcessLoad;
    protected CommandWithSender<PersistenceManagerViewModel> _ProcessLoadAfterMapLoaded;
    protected CommandWithSender<PersistenceManagerViewModel> _ProcessLoadCandidates;
}
