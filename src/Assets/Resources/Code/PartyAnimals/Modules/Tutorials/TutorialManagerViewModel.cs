/*
 * Holds the tutorial state: the name of the opened set, whether tutorials are on, and the list of
 * sets, which FindSet searches by Id. WireCommands wraps the controller's methods of the same
 * names as the four commands, with this model as sender. Write and Read handle OpenedSet and
 * TutorialsEnabled on every stream, but the sets only on deep ones. Each set added to Sets is
 * given this model as its ParentTutorialManager.
 */
using System.Collections.Generic;
using System.Linq;

public class TutorialManagerViewModel : TutorialManagerViewModelBase
{
    public TutorialManagerViewModel(TutorialManagerControllerBase controller, bool initialize = true)
        : base(controller, initialize)
    {
    }

    public TutorialManagerViewModel()
    {
    }

    /// <summary>
    /// This is a linear search comparing Id with ==, an ordinal match. When ids repeat, the
    /// earliest set wins, and null is returned if none matches.
    /// </summary>
    public TutorialSetViewModel FindSet(string id)
    {
        for (int i = 0; i < Sets.Count; ++i)
        {
            if (Sets[i].Id == id)
            {
                return Sets[i];
            }
        }
        return null;
    }

    /// <summary>
    /// This is the property object behind OpenedSet; the plain getter and setter below read and
    /// write its Value.
    /// </summary>
    public virtual P<string> OpenedSetProperty
    {
        get { return _OpenedSetProperty; }
    }

    public virtual string OpenedSet
    {
        get { return _OpenedSetProperty.Value; }
        set { _OpenedSetProperty.Value = value; }
    }

    public virtual P<bool> TutorialsEnabledProperty
    {
        get { return _TutorialsEnabledProperty; }
    }

    public virtual bool TutorialsEnabled
    {
        get { return _TutorialsEnabledProperty.Value; }
        set { _TutorialsEnabledProperty.Value = value; }
    }

    /// <summary>
    /// There is no setter, so the collection is filled and cleared in place, and the change handler
    /// stays on the same object.
    /// </summary>
    public virtual ModelCollection<TutorialSetViewModel> Sets
    {
        get { return _SetsProperty; }
    }

    public virtual CommandWithSenderAndArgument<TutorialManagerViewModel, string> Open
    {
        get { return _Open; }
        set { _Open = value; }
    }

    public virtual CommandWithSenderAndArgument<TutorialManagerViewModel, bool> SetTutorialsEnabled
    {
        get { return _SetTutorialsEnabled; }
        set { _SetTutorialsEnabled = value; }
    }

    public virtual CommandWithSenderAndArgument<TutorialManagerViewModel, string> AddSet
    {
        get { return _AddSet; }
        set { _AddSet = value; }
    }

    public virtual CommandWithSender<TutorialManagerViewModel> ResetTutorialsForThisSession
    {
        get { return _ResetTutorialsForThisSession; }
        set { _ResetTutorialsForThisSession = value; }
    }

    protected override void WireCommands(Controller controller)
    {
        // Each command pairs this model, as sender, with one controller method; running Open, for
        // example, hands c.Open this model and the set id.
        var c = controller as TutorialManagerControllerBase;
        Open = new CommandWithSenderAndArgument<TutorialManagerViewModel, string>(this, c.Open);
        SetTutorialsEnabled = new CommandWithSenderAndArgument<TutorialManagerViewModel, bool>(this, c.SetTutorialsEnabled);
        AddSet = new CommandWithSenderAndArgument<TutorialManagerViewModel, string>(this, c.AddSet);
        ResetTutorialsForThisSession = new CommandWithSender<TutorialManagerViewModel>(this, c.ResetTutorialsForThisSession);
    }

    public override void Write(ISerializerStream stream)
    {
        base.Write(stream);
        stream.SerializeString("OpenedSet", OpenedSet);
        stream.SerializeBool("TutorialsEnabled", TutorialsEnabled);
        // A shallow stream keeps only the opened set and the enabled flag.
        if (stream.DeepSerialize)
            stream.SerializeArray("Sets", Sets);
    }

    public override void Read(ISerializerStream stream)
    {
        base.Read(stream);
        OpenedSet = stream.DeserializeString("OpenedSet");
        TutorialsEnabled = stream.DeserializeBool("TutorialsEnabled");
        if (stream.DeepSerialize)
        {
            // The list is cleared first, so a deep read replaces the sets instead of appending
            // them to those already held.
            Sets.Clear();
            Sets.AddRange(stream.DeserializeObjectArray<TutorialSetViewModel>("Sets"));
        }
    }

    public override void Unbind()
    {
        base.Unbind();
        // The handler is detached here, so sets added after unbinding no longer get this model as
        // parent.
        _SetsProperty.CollectionChanged -= SetsCollectionChanged;
    }

    protected override void FillProperties(List<ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
        list.Add(new ViewModelPropertyInfo(_OpenedSetProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_TutorialsEnabledProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_SetsProperty, true, true, false, false));
    }

    protected override void FillCommands(List<ViewModelCommandInfo> list)
    {
        base.FillCommands(list);
        list.Add(new ViewModelCommandInfo("Open", Open) { ParameterType = typeof(string) });
        list.Add(new ViewModelCommandInfo("SetTutorialsEnabled", SetTutorialsEnabled) { ParameterType = typeof(bool) });
        list.Add(new ViewModelCommandInfo("AddSet", AddSet) { ParameterType = typeof(string) });
        // ResetTutorialsForThisSession takes no argument, so its parameter type is recorded as
        // void.
        list.Add(new ViewModelCommandInfo("ResetTutorialsForThisSession", ResetTutorialsForThisSession) { ParameterType = typeof(void) });
    }

    protected override void SetsCollectionChanged(System.Collections.Specialized.NotifyCollectionChangedEventArgs args)
    {
        // Each newly added set points back to this manager; removed sets keep the parent they had.
        foreach (TutorialSetViewModel item in args.NewItems.OfType<TutorialSetViewModel>())
        {
            item.ParentTutorialManager = this;
        }
    }
}
