/*
 * A weekend report view model that holds a ModelCenter reference and a TallyList of
 * VoteTallyViewModel, keeping the back reference ParentWeekendReport set on both. WireCommands
 * binds AddTally and Reset to a WeekendReportControllerBase, so the controller passed to it must
 * be of that type. Write and Read handle the two members only during deep serialization, and
 * FillProperties and FillCommands register them so they are exposed as properties and commands.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common;
using Velnotra;

public class WeekendReportViewModel : WeekendReportViewModelBase
{
	public WeekendReportViewModel(WeekendReportControllerBase controller, System.Boolean initialize = true) : base(controller, initialize)
	{
	}
	
	public WeekendReportViewModel()
	{
	}
	
	public virtual P<ModelCenterViewModel> ModelCenterProperty
	{
		get
		{
			return _ModelCenterProperty;
		}
	}
	/// <value>The model center.</value>
	public virtual ModelCenterViewModel ModelCenter
	{
		get
		{
			return _ModelCenterProperty.Value;
		}
		set
		{
			_ModelCenterProperty.Value = value;
			// Assigning null clears the reference without touching the previous ModelCenter, whose
			// ParentWeekendReport still points here.
			if (value != null)
			{
				value.ParentWeekendReport = this;
			}
		}
	}
	public virtual ModelCollection<VoteTallyViewModel> TallyList
	{
		get
		{
			return _TallyListProperty;
		}
	}
	public virtual CommandWithSenderAndArgument<WeekendReportViewModel, VoteTallyViewModel> AddTally
	{
		get
		{
			return _AddTally;
		}
		set
		{
			_AddTally = value;
		  
		}
	}
	public virtual CommandWithSender<WeekendReportViewModel> Reset
	{
		get
		{
			return _Reset;
		}
		set
		{
			_Reset = value;
		  
		}
	}
	protected override void WireCommands(Controller controller)
	{
		// The cast throws InvalidCastException if the controller is not a
		// WeekendReportControllerBase.
		WeekendReportControllerBase typedController = (WeekendReportControllerBase)controller;
		
		// Start fixed command wiring
		AddTally = new CommandWithSenderAndArgument<WeekendReportViewModel, VoteTallyViewModel>(this, (argSender, argCommandArgument) => typedController.AddTally((WeekendReportViewModel)argSender, (VoteTallyViewModel)argCommandArgument));
		Reset = new CommandWithSender<WeekendReportViewModel>(this, (argSender) => typedController.Reset((WeekendReportViewModel)argSender));
		// End fixed command wiring
	}
	
	public override void Write(ISerializerStream stream)
	{
		base.Write(stream);
		
		// Start fixed serialization
		if( stream.DeepSerialize )
		{
			stream.SerializeObject("ModelCenter", ModelCenter);
		}
		if(stream.DeepSerialize)
		{
			stream.SerializeArray("TallyList", TallyList);
		}
		// End fixed serialization
	}
	
	public override void Read(ISerializerStream stream)
	{
		base.Read(stream);
		
		// Start fixed deserialization
		if( stream.DeepSerialize )
		{
			ModelCenter = stream.DeserializeObject<ModelCenterViewModel>("ModelCenter");
		}
		if(stream.DeepSerialize)
		{
			// The existing tallies are cleared first, so the list holds exactly the deserialized
			// items rather than a union with the old ones.
			TallyList.Clear();
			TallyList.AddRange(stream.DeserializeObjectArray<VoteTallyViewModel>("TallyList"));
		}
		// End fixed deserialization
	}
	public override void Unbind()
	{
		base.Unbind();
		// Detaches the handler so that later collection changes no longer set ParentWeekendReport
		// to this view model.
		_TallyListProperty.CollectionChanged -= this.TallyListCollectionChanged;
	}
	protected override void FillProperties(List<ViewModelPropertyInfo> list)
	{
		base.FillProperties(list);
		list.Add(new ViewModelPropertyInfo(this._ModelCenterProperty, true, false, false, false));
		list.Add(new ViewModelPropertyInfo(this._TallyListProperty, true, true, false, false));
	}
	protected override void FillCommands(List<ViewModelCommandInfo> list)
	{
		base.FillCommands(list);
		list.Add(new ViewModelCommandInfo("AddTally", AddTally) { ParameterType = typeof(VoteTallyViewModel) });
		list.Add(new ViewModelCommandInfo("Reset", Reset) { ParameterType = typeof(void) });
	}
	protected override void TallyListCollectionChanged(System.Collections.Specialized.NotifyCollectionChangedEventArgs args)
	{
		// Start fixed update of other side of the relationship
		foreach (VoteTallyViewModel item in args.NewItems.OfType<VoteTallyViewModel>())
		{
			item.ParentWeekendReport = this;
		}
		// End fixed update of other side of the relationship
	}
}
