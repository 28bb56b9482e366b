/*
 * View model base holding an Achievements collection of AchievementViewModel items. Bind runs the
 * base binding, creates the collection and wires its change event to the empty virtual
 * AchievementsCollectionChanged for subclasses to override. The _PrepareAchievements command field
 * is typed with the concrete view model as sender and a string argument.
 */
using UnityEngine;

[DiagramInfoAttribute("PartyAnimals")]
public class AchievementCenterViewModelBase : ViewModel
{
    public ModelCollection<AchievementViewModel> _AchievementsProperty;

    protected CommandWithSenderAndArgument<AchievementCenterViewModel, string> _PrepareAchievements;

    public AchievementCenterViewModelBase(AchievementCenterControllerBase controller, bool initialize = true)
        : base((Controller)controller, initialize)
    {
    }

    public AchievementCenterViewModelBase()
        : base()
    {
    }

    public override void Bind()
    {
        base.Bind();
        this._AchievementsProperty = new ModelCollection<AchievementViewModel>((ViewModel)this, "Achievements");
        this._AchievementsProperty.CollectionChanged += new System.Collections.ObjectModel.NotifyCollectionChangedEventHandler(this.AchievementsCollectionChanged);
    }

    protected virtual void AchievementsCollectionChanged(System.Collections.Specialized.NotifyCollectionChangedEventArgs args)
    {
    }
}
