/*
 * Exposes a budget and a count of settled scandals as observable int properties, plus two commands
 * that forward to a SettleControllerBase. WireCommands binds SetBudget and DoSettle to the
 * controller after the base has wired its own commands. Write and Read move both ints through a
 * serializer stream under fixed keys. FillProperties and FillCommands append this level's entries
 * after the base's, so a binding layer can enumerate them.
 */
using System.Collections.Generic;

using Common.Query;
using Common.Signal;

using UnityEngine;

using Game;

public class SettleViewModel : SettleViewModelBase
{
	public SettleViewModel(SettleControllerBase controller, bool initialize = true)
		: base(controller, initialize)
	{
	}

	public SettleViewModel()
	{
	}
	
	/// <summary>
	/// The observable itself, for bindings that subscribe to changes; Budget reads and writes its
	/// Value.
	/// </summary>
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
	
	public virtual P<int> ScandalsSettledProperty
	{
		get
		{
			return this._ScandalsSettledProperty;
		}
	}

	public virtual int ScandalsSettled
	{
		get
		{
			return this._ScandalsSettledProperty.Value;
		}
		set
		{
		    this._ScandalsSettledProperty.Value = value;
		}
	}
	
	public virtual CommandWithSenderAndArgument<SettleViewModel,int> SetBudget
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
	
	public virtual CommandWithSender<SettleViewModel> DoSettle
	{
		get
		{
			return this._DoSettle;
		}
		set
		{
			this._DoSettle = value;
		}
	}

	protected override void WireCommands(Controller controller)
	{
		base.WireCommands(controller);
		// The as cast yields null for any other controller type, and the next line then throws a
		// NullReferenceException, so the controller passed in must derive from
		// SettleControllerBase.
		SettleControllerBase _controller = controller as SettleControllerBase;
		SetBudget = new CommandWithSenderAndArgument<SettleViewModel,int>(this, _controller.SetBudget);
		DoSettle = new CommandWithSender<SettleViewModel>(this, _controller.DoSettle);
	}

	public override void Write(ISerializerStream stream)
	{
		base.Write(stream);
		stream.SerializeInt("Budget", Budget);
		stream.SerializeInt("ScandalsSettled", ScandalsSettled);
	}

	public override void Read(ISerializerStream stream)
	{
		base.Read(stream);
		// Keys mirror those in Write and must be changed in both places together.
		Budget = stream.DeserializeInt("Budget");
		ScandalsSettled = stream.DeserializeInt("ScandalsSettled");
	}

	public override void Unbind()
	{
		base.Unbind();
	}

	protected override void FillProperties(List<ViewModelPropertyInfo> list)
	{
		base.FillProperties(list);
		list.Add(new ViewModelPropertyInfo(_BudgetProperty,false,false,false,false));
		list.Add(new ViewModelPropertyInfo(_ScandalsSettledProperty,false,false,false,false));
	}

	protected override void FillCommands(List<ViewModelCommandInfo> list)
	{
		base.FillCommands(list);
		list.Add(new ViewModelCommandInfo("SetBudget", SetBudget) {ParameterType=typeof(int)});
		list.Add(new ViewModelCommandInfo("DoSettle", DoSettle) {ParameterType=typeof(void)});
	}
}
