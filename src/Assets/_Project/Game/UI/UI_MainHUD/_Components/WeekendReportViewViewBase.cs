/*
 * Backs a WeekendReport view with a view model from the container-resolved
 * WeekendReportController. Unless _BindTallyList is cleared, it binds the TallyList collection of
 * VoteTallyViewModel items to the overridable TallyListAdded and TallyListRemoved handlers.
 */
using UnityEngine;

public class WeekendReportViewViewBase : WeekendReportViewBase {
    [UFToggleGroup("TallyList"), HideInInspector]
    public bool _BindTallyList = true;

    public override ViewModel CreateModel() {
        return RequestViewModel(GameManager.Container.Resolve<WeekendReportController>());
    }

    public virtual void TallyListAdded(VoteTallyViewModel item) {}

    public virtual void TallyListRemoved(VoteTallyViewModel item) {}

    public override void Bind() {
        base.Bind();

        if (_BindTallyList) {
            this.BindCollection(WeekendReport._TallyListProperty, TallyListAdded, TallyListRemoved);
        }
    }
}
