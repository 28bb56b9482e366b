/*
 * One tutorial set as the manager holds it: its Id, an open count, and a link back to the manager.
 * Only Id and OpenCount are written and read. ParentTutorialManager is a plain field, set by the
 * manager when the set is added to its Sets.
 */
using System.Collections.Generic;

public class TutorialSetViewModel : TutorialSetViewModelBase
{
    /// <summary>
    /// This is the backing field of ParentTutorialManager, which is not serialized; after a read it
    /// stays as it was until the set is added to a manager's Sets.
    /// </summary>
    private TutorialManagerViewModel _ParentTutorialManager;

    public TutorialSetViewModel(TutorialSetControllerBase controller, bool initialize = true)
        : base(controller, initialize)
    {
    }

    public TutorialSetViewModel()
    {
    }

    public virtual P<string> IdProperty
    {
        get { return _IdProperty; }
    }

    public virtual string Id
    {
        get { return _IdProperty.Value; }
        set { _IdProperty.Value = value; }
    }

    public virtual P<int> OpenCountProperty
    {
        get { return _OpenCountProperty; }
    }

    public virtual int OpenCount
    {
        get { return _OpenCountProperty.Value; }
        set { _OpenCountProperty.Value = value; }
    }

    public virtual TutorialManagerViewModel ParentTutorialManager
    {
        get { return _ParentTutorialManager; }
        set { _ParentTutorialManager = value; }
    }

    /// <summary>
    /// The set has no commands, so there is nothing to wire.
    /// </summary>
    protected override void WireCommands(Controller controller)
    {
    }

    /// <summary>
    /// The keys written here are the ones Read looks up, so renaming one means changing both
    /// methods.
    /// </summary>
    public override void Write(ISerializerStream stream)
    {
        base.Write(stream);
        stream.SerializeString("Id", Id);
        stream.SerializeInt("OpenCount", OpenCount);
    }

    public override void Read(ISerializerStream stream)
    {
        base.Read(stream);
        Id = stream.DeserializeString("Id");
        // OpenCount is read as an int under the same key that Write stores it with.
        OpenCount = stream.DeserializeInt("OpenCount");
    }

    protected override void FillProperties(List<ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
        list.Add(new ViewModelPropertyInfo(_IdProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_OpenCountProperty, false, false, false, false));
    }

    protected override void FillCommands(List<ViewModelCommandInfo> list)
    {
        base.FillCommands(list);
    }
}
