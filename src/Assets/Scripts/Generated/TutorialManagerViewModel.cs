/*
 * Tracks the name of the opened tutorial set, whether tutorials are enabled, and a collection of
 * TutorialSetViewModel entries. Its commands open a set, set the enabled flag, add a set and reset
 * tutorials for the session. Bind runs the base Bind, creates the three fields and subscribes the
 * virtual SetsCollectionChanged hook to the collection.
 */
using System;
using System.Collections.Specialized;

[DiagramInfo("PartyAnimals")]
public class TutorialManagerViewModelBase : ViewModel
{
    public TutorialManagerViewModelBase(
        TutorialManagerControllerBase controller,
        bool initialize=true) : base(controller, initialize) { }

    public TutorialManagerViewModelBase() { }

    public P<String> _OpenedSetProperty;
    public P<Boolean> _TutorialsEnabledProperty;
    public ModelCollection<TutorialSetViewModel> _SetsProperty;

    public override void Bind()
    {
        base.Bind();
        _OpenedSetProperty = new P<String>(this, "OpenedSet");
        _TutorialsEnabledProperty = new P<Boolean>(this, "TutorialsEnabled");
        _SetsProperty = new ModelCollection<TutorialSetViewModel>(this, "Sets");
        _SetsProperty.CollectionChanged += SetsCollectionChanged;
    }

    /// <summary>
    /// Empty; override it to react to sets being added or removed.
    /// </summary>
    protected virtual void SetsCollectionChanged(NotifyCollectionChangedEventArgs args) { }

    protected CommandWithSenderAndArgument<TutorialManagerViewModel, String> _Open;
    protected CommandWithSenderAndArgument<TutorialManagerViewModel, Boolean> _SetTutorialsEnabled;
    protected CommandWithSenderAndArgument<TutorialManagerViewModel, String> _AddSet;
    protected CommandWithSender<TutorialManagerViewModel> _ResetTutorialsForThisSession;
}
