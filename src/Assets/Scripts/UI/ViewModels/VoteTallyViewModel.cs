/*
 * Holds three integer counts, Candidate1, Candidate2 and Undecided, under a WeekendReportViewModel
 * parent, with no commands and no child view models. All three counts are written and read on
 * every pass, deep or shallow, in the same order.
 */
using System.Collections.Generic;

public class VoteTallyViewModel : VoteTallyViewModelBase
{
	public VoteTallyViewModel(VoteTallyControllerBase controller, bool initialize = true)
		: base(controller, initialize)
	{
	}

	public VoteTallyViewModel()
	{}

    #region P<T> - Candidate1

    public virtual P<int> Candidate1Property { get { return _Candidate1Property; } }

	public virtual int Candidate1
	{
		get { return _Candidate1Property.Value; }
		set { _Candidate1Property.Value = value; }
	}

    #endregion
	#region P<T> - Candidate2

    public virtual P<int> Candidate2Property { get { return _Candidate2Property; } }

	public virtual int Candidate2
	{
		get { return _Candidate2Property.Value; }
		set { _Candidate2Property.Value = value; }
	}

    #endregion
	#region P<T> - Undecided

    public virtual P<int> UndecidedProperty { get { return _UndecidedProperty; } }

	public virtual int Undecided
	{
		get { return _UndecidedProperty.Value; }
		set { _UndecidedProperty.Value = value; }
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
	/// Plain auto-property; nothing in this class assigns it, so it stays null until the owning
	/// report sets it.
	/// </summary>
	public virtual WeekendReportViewModel ParentWeekendReport { get; set; }

	#endregion

    // Write implementation
    public override void Write(ISerializerStream stream)
    {
        base.Write(stream);
		// No total or range is enforced because the three counts are independent. For example, 40,
		// 35 and 25 round-trip as given, whatever their sum.
		stream.SerializeInt("Candidate1", Candidate1);
		stream.SerializeInt("Candidate2", Candidate2);
		stream.SerializeInt("Undecided", Undecided);
    }

    // Read implementation
    public override void Read(ISerializerStream stream)
    {
        base.Read(stream);
		Candidate1 = stream.DeserializeInt("Candidate1");
		Candidate2 = stream.DeserializeInt("Candidate2");
		Undecided = stream.DeserializeInt("Undecided");
    }

    public override void Unbind()
    {
        // Only base cleanup; there are no collection handlers here to detach.
        base.Unbind();
    }

    protected override void FillProperties(List<ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
		// All three are scalars, so every flag is false.
		list.Add(new ViewModelPropertyInfo(_Candidate1Property, false, false, false, false));
		list.Add(new ViewModelPropertyInfo(_Candidate2Property, false, false, false, false));
		list.Add(new ViewModelPropertyInfo(_UndecidedProperty, false, false, false, false));
    }

    protected override void FillCommands(List<ViewModelCommandInfo> list)
    {
        base.FillCommands(list);
    }

}
