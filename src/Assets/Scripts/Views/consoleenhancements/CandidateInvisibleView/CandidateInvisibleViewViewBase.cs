using UnityEngine;

/// <summary>
/// Candidate view whose bindings are each gated by a _Bind flag. All flags default to true, so
/// every binding is made unless a serialized value turns it off.
/// </summary>
public class CandidateInvisibleViewViewBase : CandidateViewBase
{

    [UFToggleGroup("Name")]
    [HideInInspector]
    [UFRequireInstanceMethod("NameChanged")]
    public bool _BindName = true;
    [UFToggleGroup("StaffList")]
    [HideInInspector]
    public bool _BindStaffList = true;
    [UFToggleGroup("Money")]
    [HideInInspector]
    [UFRequireInstanceMethod("MoneyChanged")]
    public bool _BindMoney = true;
    [UFToggleGroup("CommandPoints")]
    [HideInInspector]
    [UFRequireInstanceMethod("CommandPointsChanged")]
    public bool _BindCommandPoints = true;

    public override ViewModel CreateModel()
    {
        var model = RequestViewModel(GameManager.Container.Resolve<CandidateController>());
        return model;
    }

    /// <summary>
    /// Called when Name is changed.
    /// </summary>
    /// <param name="value">The updated value that was assigned.</param>
    public virtual void NameChanged(string value)
    {
    }

    /// <summary>
    /// Called when a new value is added to the observable collection StaffList.
    /// </summary>
    /// <param name="item">The item added to the collection.</param>
    public virtual void StaffListAdded(StaffViewModel item)
    {
    }

    /// <summary>
    /// Called when a value is removed from the observable collection StaffList.
    /// </summary>
    /// <param name="item">The item removed from the collection.</param>
    public virtual void StaffListRemoved(StaffViewModel item)
    {
    }

    /// <summary>
    /// Called when Money is changed.
    /// </summary>
    /// <param name="value">The updated value that was assigned.</param>
    public virtual void MoneyChanged(int value)
    {
    }

    /// <summary>
    /// Called when CommandPoints is changed.
    /// </summary>
    /// <param name="value">The updated value that was assigned.</param>
    public virtual void CommandPointsChanged(int value)
    {
    }

    /// <summary>
    /// Binds all bindings in this view.  Only applicable for self-bound views.
    /// </summary>
    public override void Bind()
    {
        // Base bindings are set up before the ones below.
        base.Bind();
        if (_BindName)
        {
            // Each flag is read only while Bind runs, so changing it afterwards has no effect
            // until Bind is called again.
            ViewBindings.BindProperty<string>(this, Candidate._NameProperty, NameChanged, true);
        }
        if (_BindStaffList)
        {
            // StaffList is a collection, so it takes separate add and remove handlers instead of
            // one change handler.
            ViewBindings.BindCollection<StaffViewModel>(this, Candidate._StaffListProperty, StaffListAdded, StaffListRemoved);
        }
        if (_BindMoney)
        {
            ViewBindings.BindProperty<int>(this, Candidate._MoneyProperty, MoneyChanged, true);
        }
        if (_BindCommandPoints)
        {
            ViewBindings.BindProperty<int>(this, Candidate._CommandPointsProperty, CommandPointsChanged, true);
        }
    }
}
