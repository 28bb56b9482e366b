/*
 * Refers to a ModelCenterViewModel and keeps a list of VoteTallyViewModel entries, with an
 * _AddTally command that takes a tally and a _Reset command. Bind runs the base Bind, creates both
 * fields and subscribes the virtual TallyListCollectionChanged hook to the list.
 */
using System.Collections.Specialized;

[DiagramInfo("PartyAnimals")]
public class WeekendReportViewModelBase : ViewModel
{
    public WeekendReportViewModelBase(
        WeekendReportControllerBase controller,
        bool initialize=true) : base(controller, initialize) { }

    public WeekendReportViewModelBase() { }

    public P<ModelCenterViewModel> _ModelCenterProperty;
    public ModelCollection<VoteTallyViewModel> _TallyListProperty;

    public override void Bind()
    {
        base.Bind();
        _ModelCenterProperty = new P<ModelCenterViewModel>(this, "ModelCenter");
        _TallyListProperty = new ModelCollection<VoteTallyViewModel>(this, "TallyList");
        _TallyListProperty.CollectionChanged += TallyListCollectionChanged;
    }

    /// <summary>
    /// Empty; override it to act when tallies are added or removed.
    /// </summary>
    protected virtual void TallyListCollectionChanged(NotifyCollectionChangedEventArgs args) { }

    protected CommandWithSenderAndArgument<WeekendReportViewModel, VoteTallyViewModel> _AddTally;
    protected CommandWithSender<WeekendReportViewModel> _Reset;
}
