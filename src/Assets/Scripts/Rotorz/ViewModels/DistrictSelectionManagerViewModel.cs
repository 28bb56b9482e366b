/*
 * A view model for the single district-selection manager, which holds the currently selected
 * district and a link to the model center. When either reference is assigned, the assigned object
 * is pointed back at this manager. Three commands (select, clear, show info) are bound to the
 * matching controller methods in WireCommands. The two references are only written to or read from
 * a stream when that stream is doing a deep serialize.
 */
using System.Collections.Generic;
using UnityEngine;

public class DistrictSelectionManagerViewModel : DistrictSelectionManagerViewModelBase
{
	/// <summary>
	/// Public constant id string for this manager view model.
	/// </summary>
	public const string INSTANCE_ID = "DistrictSelectionManager";


    public DistrictSelectionManagerViewModel (DistrictSelectionManagerControllerBase controller, bool initialize = true)
        : base (controller, initialize)
    { }

    public DistrictSelectionManagerViewModel ()
    {}

    public virtual P<DistrictViewModel> SelectedDistrictProperty
    { get { return _SelectedDistrictProperty; } }

    /// <summary>
    /// Setting a non-null district also sets its ParentDistrictSelectionManager to this manager.
    /// Setting null clears the selection but leaves the previously selected district's
    /// back-reference as it was.
    /// </summary>
    public virtual DistrictViewModel SelectedDistrict
    {
        get { return _SelectedDistrictProperty.Value; }
        set
        {
            _SelectedDistrictProperty.Value = value;
            if (value != null)
            { value.ParentDistrictSelectionManager = this; }
        }
    }

    public virtual P<ModelCenterViewModel> ModelCenterProperty
    { get { return _ModelCenterProperty; } }

    /// <summary>
    /// Like SelectedDistrict, a non-null assignment points the model center's
    /// ParentDistrictSelectionManager back at this manager.
    /// </summary>
    public virtual ModelCenterViewModel ModelCenter
    {
        get { return _ModelCenterProperty.Value; }
        set
        {
            _ModelCenterProperty.Value = value;
            if (value != null)
            { value.ParentDistrictSelectionManager = this; }
        }
    }

    public virtual CommandWithSenderAndArgument<DistrictSelectionManagerViewModel, DistrictViewModel> SelectDistrict
    {
        get { return _SelectDistrict; }
        set { _SelectDistrict = value; }
    }

    public virtual CommandWithSender<DistrictSelectionManagerViewModel> ClearSelectedDistrict
    {
        get { return _ClearSelectedDistrict; }
        set { _ClearSelectedDistrict = value; }
    }

    public virtual CommandWithSender<DistrictSelectionManagerViewModel> ShowDistrictInfo
    {
        get { return _ShowDistrictInfo; }
        set { _ShowDistrictInfo = value; }
    }




    /// <summary>
    /// The cast uses `as`, so a controller of any other type gives null, and the first command
    /// construction then throws a NullReferenceException. Each command captures this view model as
    /// its sender.
    /// </summary>
    protected override void WireCommands (Controller controller)
    {
        var typedController = controller as DistrictSelectionManagerControllerBase;
        SelectDistrict = new CommandWithSenderAndArgument<DistrictSelectionManagerViewModel, DistrictViewModel> (this, typedController.SelectDistrict);
        ClearSelectedDistrict = new CommandWithSender<DistrictSelectionManagerViewModel> (this, typedController.ClearSelectedDistrict);
        ShowDistrictInfo = new CommandWithSender<DistrictSelectionManagerViewModel> (this, typedController.ShowDistrictInfo);
    }

    /// <summary>
    /// On a shallow stream only the base data is written. The nested district and model center are
    /// serialized as objects only when DeepSerialize is set.
    /// </summary>
    public override void Write (ISerializerStream stream)
    {
        base.Write (stream);

        if (stream.DeepSerialize)
        { stream.SerializeObject ("SelectedDistrict", SelectedDistrict); }
        if (stream.DeepSerialize)
        { stream.SerializeObject ("ModelCenter", ModelCenter); }
    }

    /// <summary>
    /// Restoring through the setters, rather than the backing holders, re-establishes the
    /// back-references on the deserialized objects.
    /// </summary>
    public override void Read (ISerializerStream stream)
    {
        base.Read (stream);

        if (stream.DeepSerialize)
        { SelectedDistrict = stream.DeserializeObject<DistrictViewModel> ("SelectedDistrict"); }
        if (stream.DeepSerialize)
        { ModelCenter = stream.DeserializeObject<ModelCenterViewModel> ("ModelCenter"); }
    }

    public override void Unbind ()
    {
        base.Unbind ();
    }

    protected override void FillProperties (List<ViewModelPropertyInfo> list)
    {
        base.FillProperties (list);

        // Both references are registered with the first flag true, which in these view models
        // marks properties that hold other view models.
        list.Add (new ViewModelPropertyInfo (_SelectedDistrictProperty, true, false, false, false));

        list.Add (new ViewModelPropertyInfo (_ModelCenterProperty, true, false, false, false));
    }

    protected override void FillCommands (List<ViewModelCommandInfo> list)
    {
        base.FillCommands (list);

        // Parameterless commands are registered with `typeof(void)` as their parameter type.
        // SelectDistrict takes the district to select.
        list.Add (new ViewModelCommandInfo ("SelectDistrict", SelectDistrict) { ParameterType = typeof(DistrictViewModel) });
        list.Add (new ViewModelCommandInfo ("ClearSelectedDistrict", ClearSelectedDistrict) { ParameterType = typeof(void) });
        list.Add (new ViewModelCommandInfo ("ShowDistrictInfo", ShowDistrictInfo) { ParameterType = typeof(void) });
    }
}
