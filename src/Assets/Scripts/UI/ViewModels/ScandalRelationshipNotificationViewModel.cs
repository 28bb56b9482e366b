/*
 * Describes one relationship change within a scandal notification: a PatronIdentifier string with
 * a PreviousValue and a Penalty, both ints. Its parent ScandalNotificationViewModel sets
 * ParentScandalNotification when this entry is added to that notification's Relationships list.
 * All three fields are written and read on every pass, deep or not, and there are no commands.
 */
using System.Collections.Generic;

public class ScandalRelationshipNotificationViewModel : ScandalRelationshipNotificationViewModelBase
{
	public ScandalRelationshipNotificationViewModel(ScandalRelationshipNotificationControllerBase controller, bool initialize = true)
		: base(controller, initialize)
	{
	}

	public ScandalRelationshipNotificationViewModel()
	{}

    #region P<T> - PatronIdentifier

    public virtual P<string> PatronIdentifierProperty { get { return _PatronIdentifierProperty; } }

	public virtual string PatronIdentifier
	{
		get { return _PatronIdentifierProperty.Value; }
		set { _PatronIdentifierProperty.Value = value; }
	}

    #endregion
	#region P<T> - PreviousValue

    public virtual P<int> PreviousValueProperty { get { return _PreviousValueProperty; } }

	public virtual int PreviousValue
	{
		get { return _PreviousValueProperty.Value; }
		set { _PreviousValueProperty.Value = value; }
	}

    #endregion
	#region P<T> - Penalty

    public virtual P<int> PenaltyProperty { get { return _PenaltyProperty; } }

	public virtual int Penalty
	{
		get { return _PenaltyProperty.Value; }
		set { _PenaltyProperty.Value = value; }
	}

    #endregion

    #region Commands


    /// <summary>Wires up commands</summary>
    protected override void WireCommands(Controller controller)
    {
    }

    #endregion

    #region Parent ViewModels

	/// <summary>
	/// Set by the owning ScandalNotificationViewModel's collection handler, not by this class; an
	/// entry created on its own has it null.
	/// </summary>
	public virtual ScandalNotificationViewModel ParentScandalNotification { get; set; }

	#endregion

    // Write implementation
    public override void Write(ISerializerStream stream)
    {
        base.Write(stream);
		// Read takes these fields back in the same order, so keep both methods in step when adding
		// a field.
		stream.SerializeString("PatronIdentifier", PatronIdentifier);
		stream.SerializeInt("PreviousValue", PreviousValue);
		stream.SerializeInt("Penalty", Penalty);
    }

    // Read implementation
    public override void Read(ISerializerStream stream)
    {
        base.Read(stream);
		PatronIdentifier = stream.DeserializeString("PatronIdentifier");
		PreviousValue = stream.DeserializeInt("PreviousValue");
		Penalty = stream.DeserializeInt("Penalty");
    }

    public override void Unbind()
    {
        base.Unbind();
    }

    protected override void FillProperties(List<ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
		// All three are scalars, so every flag is false, as for the scalar properties of
		// ScandalNotificationViewModel.
		list.Add(new ViewModelPropertyInfo(_PatronIdentifierProperty, false, false, false, false));
		list.Add(new ViewModelPropertyInfo(_PreviousValueProperty, false, false, false, false));
		list.Add(new ViewModelPropertyInfo(_PenaltyProperty, false, false, false, false));
    }

    protected override void FillCommands(List<ViewModelCommandInfo> list)
    {
        base.FillCommands(list);
    }

}
