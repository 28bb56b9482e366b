/*
 * Exposes a persistence manager's state for data binding: two child view models (ModelCenter and
 * EventsSystem), a FileName string, and five commands whose work is done by
 * PersistenceManagerControllerBase. WireCommands binds each controller method into a command with
 * this instance as sender; Save and Load also carry a string. Assigning either child through its
 * property points that child's ParentPersistenceManager back here, and Read restores children
 * through those same setters so the back-links are rebuilt. Write and Read use the same keys in
 * the same order, and the children are handled only when the stream's DeepSerialize is set.
 */
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;


public class PersistenceManagerViewModel : PersistenceManagerViewModelBase
{
	#region Variables
	#endregion

    #region Constructors

    /// <summary>
    /// Default constructor for PersistenceManagerViewModel
    /// </summary>
    public PersistenceManagerViewModel(PersistenceManagerControllerBase controller, bool initialize = true)
        : base(controller, initialize)
    {
    }

    /// <summary>
    /// (De)Serialization constructor for PersistenceManagerViewModel
    /// </summary>
    public PersistenceManagerViewModel()
    {
    }

    #endregion

    #region Properties

    public virtual P<ModelCenterViewModel> ModelCenterProperty
    {
        get { return _ModelCenterProperty; }
    }

    /// <summary>
    /// Setting a non-null ModelCenter links it back to this manager. Assigning null only clears the
    /// property, and the object held before keeps whatever parent link it already had.
    /// </summary>
    public virtual ModelCenterViewModel ModelCenter
    {
        get { return _ModelCenterProperty.Value; }
        set
        {
            _ModelCenterProperty.Value = value;
            if (value != null)
                value.ParentPersistenceManager = this;
        }
    }

    public virtual P<EventsSystemViewModel> EventsSystemProperty
    {
        get { return _EventsSystemProperty; }
    }

    /// <summary>
    /// Follows the same back-link rule as ModelCenter, setting ParentPersistenceManager on a
    /// non-null value only.
    /// </summary>
    public virtual EventsSystemViewModel EventsSystem
    {
        get { return _EventsSystemProperty.Value; }
        set
        {
            _EventsSystemProperty.Value = value;
            if (value != null)
                value.ParentPersistenceManager = this;
        }
    }

    public virtual P<string> FileNameProperty
    {
        get { return _FileNameProperty; }
    }

    public virtual string FileName
    {
        get { return _FileNameProperty.Value; }
        set { _FileNameProperty.Value = value; }
    }

    /// <summary>
    /// Save and Load carry a string argument from the invoker, while the three ProcessLoad commands
    /// below carry none. WireCommands replaces all five each time it runs.
    /// </summary>
    public virtual CommandWithSenderAndArgument<PersistenceManagerViewModel, string> Save
    {
        get { return _Save; }
        set { _Save = value; }
    }

    public virtual CommandWithSenderAndArgument<PersistenceManagerViewModel, string> Load
    {
        get { return _Load; }
        set { _Load = value; }
    }

    public virtual CommandWithSender<PersistenceManagerViewModel> ProcessLoad
    {
        get { return _ProcessLoad; }
        set { _ProcessLoad = value; }
    }

    public virtual CommandWithSender<PersistenceManagerViewModel> ProcessLoadAfterMapLoaded
    {
        get { return _ProcessLoadAfterMapLoaded; }
        set { _ProcessLoadAfterMapLoaded = value; }
    }

    public virtual CommandWithSender<PersistenceManagerViewModel> ProcessLoadCandidates
    {
        get { return _ProcessLoadCandidates; }
        set { _ProcessLoadCandidates = value; }
    }

    #endregion

    #region Methods

    protected override void WireCommands(Controller controller)
    {
        // The controller must be a PersistenceManagerControllerBase. With any other type the
        // as-cast yields null, and the first access to c.Save throws NullReferenceException.
        var c = controller as PersistenceManagerControllerBase;
        Save = new CommandWithSenderAndArgument<PersistenceManagerViewModel, string>(this, c.Save);
        Load = new CommandWithSenderAndArgument<PersistenceManagerViewModel, string>(this, c.Load);
        ProcessLoad = new CommandWithSender<PersistenceManagerViewModel>(this, c.ProcessLoad);
        ProcessLoadAfterMapLoaded = new CommandWithSender<PersistenceManagerViewModel>(this, c.ProcessLoadAfterMapLoaded);
        ProcessLoadCandidates = new CommandWithSender<PersistenceManagerViewModel>(this, c.ProcessLoadCandidates);
    }

    /// <summary>
    /// Serializes to the supplied ISerializerStream
    /// </summary>
    /// <param name="stream">ISerializerStream for serialization</param>
    public override void Write(ISerializerStream stream)
    {
        base.Write(stream);
        // Child view models are written only for deep serialization, after whatever base.Write
        // adds.
        if (stream.DeepSerialize)
            stream.SerializeObject("ModelCenter", ModelCenter);
        if (stream.DeepSerialize)
            stream.SerializeObject("EventsSystem", EventsSystem);
        // FileName is written on both shallow and deep passes, so a shallow write stores just this
        // string beyond the base data.
        stream.SerializeString("FileName", FileName);
    }

    /// <summary>
    /// Deserializes from the supplied ISerializerStream
    /// </summary>
    /// <param name="stream">ISerializerStream for deserialization</param>
    public override void Read(ISerializerStream stream)
    {
        base.Read(stream);
        // Read mirrors Write's keys and order. Going through the ModelCenter and EventsSystem
        // setters gives each restored child its ParentPersistenceManager link. On a shallow read
        // both properties keep their current values.
        if (stream.DeepSerialize)
            ModelCenter = stream.DeserializeObject<ModelCenterViewModel>("ModelCenter");
        if (stream.DeepSerialize)
            EventsSystem = stream.DeserializeObject<EventsSystemViewModel>("EventsSystem");
        FileName = stream.DeserializeString("FileName");
    }

    /// <summary>
    /// Overriden to perform unbinding operations
    /// </summary>
    public override void Unbind()
    {
        base.Unbind();
    }

    /// <summary>
    /// This method provides the descriptions of all of the PersistenceManager's properties
    /// </summary>
    /// <param name="list">The list of property descriptions to add to.</param>
    protected override void FillProperties(List<ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
        // The first flag is true only for the two child view-model properties, the same ones that
        // Write and Read guard with DeepSerialize.
        list.Add(new ViewModelPropertyInfo(_ModelCenterProperty, true, false, false, false));
        list.Add(new ViewModelPropertyInfo(_EventsSystemProperty, true, false, false, false));
        list.Add(new ViewModelPropertyInfo(_FileNameProperty, false, false, false, false));
    }

    /// <summary>
    /// This method provides the descriptions of all of the PersistenceManager's commands
    /// </summary>
    /// <param name="list">The list of command descriptions to add to.</param>
    protected override void FillCommands(List<ViewModelCommandInfo> list)
    {
        base.FillCommands(list);
        list.Add(new ViewModelCommandInfo("Save", Save) { ParameterType = typeof(string) });
        list.Add(new ViewModelCommandInfo("Load", Load) { ParameterType = typeof(string) });
        // ParameterType typeof(void) marks the three commands that take no argument. Save and Load
        // declare string to match their command type.
        list.Add(new ViewModelCommandInfo("ProcessLoad", ProcessLoad) { ParameterType = typeof(void) });
        list.Add(new ViewModelCommandInfo("ProcessLoadAfterMapLoaded", ProcessLoadAfterMapLoaded) { ParameterType = typeof(void) });
        list.Add(new ViewModelCommandInfo("ProcessLoadCandidates", ProcessLoadCandidates) { ParameterType = typeof(void) });
    }

    #endregion
}
