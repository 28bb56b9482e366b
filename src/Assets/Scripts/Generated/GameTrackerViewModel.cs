/*
 * Refers to a ModelCenterViewModel and holds a collection of GameEventViewModel entries, with an
 * _AddGameEvent command whose argument is a GameEventViewModel. Bind runs the base Bind, creates
 * both fields and subscribes GameEventsCollectionChanged, an empty virtual hook, to the
 * collection.
 */
using System.Collections.Specialized;

[DiagramInfo("PartyAnimals")]
public class GameTrackerViewModelBase : ViewModel
{
    public GameTrackerViewModelBase(
        GameTrackerControllerBase controller,
        bool initialize=true) : base(controller, initialize) { }

    public GameTrackerViewModelBase() { }

    public P<ModelCenterViewModel> _ModelCenterProperty;
    public ModelCollection<GameEventViewModel> _GameEventsProperty;

    public override void Bind()
    {
        base.Bind();
        _ModelCenterProperty = new P<ModelCenterViewModel>(this, "ModelCenter");
        _GameEventsProperty = new ModelCollection<GameEventViewModel>(this, "GameEvents");
        _GameEventsProperty.CollectionChanged += GameEventsCollectionChanged;
    }

    /// <summary>
    /// Override this to react to game events added to or removed from the collection.
    /// </summary>
    protected virtual void GameEventsCollectionChanged(NotifyCollectionChangedEventArgs args) { }

    protected CommandWithSenderAndArgument<GameTrackerViewModel, GameEventViewModel> _AddGameEvent;
}
