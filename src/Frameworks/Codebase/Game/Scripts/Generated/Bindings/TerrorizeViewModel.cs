/*
 * Holds a terrorize action as observable properties: a budget, a target staff member and a number
 * of turns. Three setter commands and DoTerrorize forward to a TerrorizeControllerBase. Assigning
 * TargetStaff sets that staff's ParentTerrorize to this instance. WireCommands lets the base wire
 * its commands before adding these four. Write and Read always store Budget and NumberOfTurns,
 * store TargetStaff only when the stream is deep-serializing, and use the same key order on both
 * sides.
 */
using System.Collections.Generic;

using Common.Query;
using Common.Signal;

using UnityEngine;

using Game;

public class TerrorizeViewModel : TerrorizeViewModelBase
{
	public TerrorizeViewModel(TerrorizeControllerBase controller, bool initialize = true)
		: base(controller, initialize)
	{
	}

	public TerrorizeViewModel()
	{
	}
	
	public virtual P<int> BudgetProperty
	{
		get
		{
			return this._BudgetProperty;
		}
	}

	public virtual int Budget
	{
		get
		{
			return this._BudgetProperty.Value;
		}
		set
		{
		    this._BudgetProperty.Value = value;
		}
	}
	
	public virtual P<StaffViewModel> TargetStaffProperty
	{
		get
		{
			return this._TargetStaffProperty;
		}
	}

	/// <summary>
	/// Only a non-null target gets its ParentTerrorize set; assigning null does not touch the
	/// previously targeted staff.
	/// </summary>
	public virtual StaffViewModel TargetStaff
	{
		get
		{
			return this._TargetStaffProperty.Value;
		}
		set
		{
		    this._TargetStaffProperty.Value = value;
			if(value!=null) {value.ParentTerrorize = this;}
		}
	}
	
	public virtual P<int> NumberOfTurnsProperty
	{
		get
		{
			return this._NumberOfTurnsProperty;
		}
	}

	public virtual int NumberOfTurns
	{
		get
		{
			return this._NumberOfTurnsProperty.Value;
		}
		set
		{
		    this._NumberOfTurnsProperty.Value = value;
		}
	}
	
	public virtual CommandWithSenderAndArgument<TerrorizeViewModel,int> SetBudget
	{
		get
		{
			return this._SetBudget;
		}
		set
		{
			this._SetBudget = value;
		}
	}
	
	public virtual CommandWithSenderAndArgument<TerrorizeViewModel,StaffViewModel> SetTargetStaff
	{
		get
		{
			return this._SetTargetStaff;
		}
		set
		{
			this._SetTargetStaff = value;
		}
	}
	
	public virtual CommandWithSenderAndArgument<TerrorizeViewModel,int> SetNumberOfTurns
	{
		get
		{
			return this._SetNumberOfTurns;
		}
		set
		{
			this._SetNumberOfTurns = value;
		}
	}
	
	public virtual CommandWithSender<TerrorizeViewModel> DoTerrorize
	{
		get
		{
			return this._DoTerrorize;
		}
		set
		{
			this._DoTerrorize = value;
		}
	}

	protected override void WireCommands(Controller controller)
	{
		base.WireCommands(controller);
		// The controller must derive from TerrorizeControllerBase, or the as cast gives null and
		// binding SetBudget throws a NullReferenceException.
		TerrorizeControllerBase _controller = controller as TerrorizeControllerBase;
		SetBudget = new CommandWithSenderAndArgument<TerrorizeViewModel,int>(this, _controller.SetBudget);
		SetTargetStaff = new CommandWithSenderAndArgument<TerrorizeViewModel,StaffViewModel>(this, _controller.SetTargetStaff);
		SetNumberOfTurns = new CommandWithSenderAndArgument<TerrorizeViewModel,int>(this, _controller.SetNumberOfTurns);
		DoTerrorize = new CommandWithSender<TerrorizeViewModel>(this, _controller.DoTerrorize);
	}

	public override void Write(ISerializerStream stream)
	{
		base.Write(stream);
		stream.SerializeInt("Budget", Budget);
		// The target is a nested view model, so it is written only for deep serialization; the
		// ints around it are written either way.
		if(stream.DeepSerialize) {stream.SerializeObject("TargetStaff",TargetStaff);}
		stream.SerializeInt("NumberOfTurns", NumberOfTurns);
	}

	public override void Read(ISerializerStream stream)
	{
		base.Read(stream);
		Budget = stream.DeserializeInt("Budget");
		// Assigning through TargetStaff rather than the observable restores the target's
		// ParentTerrorize back-reference.
		if(stream.DeepSerialize) {TargetStaff = stream.DeserializeObject<StaffViewModel>("TargetStaff");}
		NumberOfTurns = stream.DeserializeInt("NumberOfTurns");
	}

	public override void Unbind()
	{
		base.Unbind();
	}

	protected override void FillProperties(List<ViewModelPropertyInfo> list)
	{
		base.FillProperties(list);
		list.Add(new ViewModelPropertyInfo(_BudgetProperty,false,false,false,false));
		// TargetStaff is the only view-model entry here and the only one with the first flag set.
		list.Add(new ViewModelPropertyInfo(_TargetStaffProperty,true,false,false,false));
		list.Add(new ViewModelPropertyInfo(_NumberOfTurnsProperty,false,false,false,false));
	}

	protected override void FillCommands(List<ViewModelCommandInfo> list)
	{
		base.FillCommands(list);
		// SetBudget and SetNumberOfTurns both take an int; DoTerrorize takes none.
		list.Add(new ViewModelCommandInfo("SetBudget", SetBudget) {ParameterType=typeof(int)});
		list.Add(new ViewModelCommandInfo("SetTargetStaff", SetTargetStaff) {ParameterType=typeof(StaffViewModel)});
		list.Add(new ViewModelCommandInfo("SetNumberOfTurns", SetNumberOfTurns) {ParameterType=typeof(int)});
		list.Add(new ViewModelCommandInfo("DoTerrorize", DoTerrorize) {ParameterType=typeof(void)});
	}
}
