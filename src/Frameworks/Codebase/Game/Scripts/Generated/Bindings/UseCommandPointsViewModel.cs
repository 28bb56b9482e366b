/*
 * Holds the staff member who spends command points, with a SetStaff command and DoUseCommandPoints
 * forwarded to a UseCommandPointsControllerBase. Assigning a non-null Staff sets that staff's
 * ParentUseCommandPoints to this instance. The staff is its only state, so Write and Read store
 * nothing of their own beyond the base unless the stream is deep-serializing.
 */
using System.Collections.Generic;

using Common.Query;
using Common.Signal;

using UnityEngine;

using Game;

public class UseCommandPointsViewModel : UseCommandPointsViewModelBase
{
	public UseCommandPointsViewModel(UseCommandPointsControllerBase controller, bool initialize = true)
		: base(controller, initialize)
	{
	}

	public UseCommandPointsViewModel()
	{
	}
	
	public virtual P<StaffViewModel> StaffProperty
	{
		get
		{
			return this._StaffProperty;
		}
	}

	public virtual StaffViewModel Staff
	{
		get
		{
			return this._StaffProperty.Value;
		}
		set
		{
		    this._StaffProperty.Value = value;
			if(value!=null) {value.ParentUseCommandPoints = this;}
		}
	}
	
	public virtual CommandWithSenderAndArgument<UseCommandPointsViewModel,StaffViewModel> SetStaff
	{
		get
		{
			return this._SetStaff;
		}
		set
		{
			this._SetStaff = value;
		}
	}
	
	public virtual CommandWithSender<UseCommandPointsViewModel> DoUseCommandPoints
	{
		get
		{
			return this._DoUseCommandPoints;
		}
		set
		{
			this._DoUseCommandPoints = value;
		}
	}

	protected override void WireCommands(Controller controller)
	{
		
		// A controller of any other type makes this cast null, and creating SetStaff then throws a
		// NullReferenceException.
		UseCommandPointsControllerBase _controller = controller as UseCommandPointsControllerBase;
		SetStaff = new CommandWithSenderAndArgument<UseCommandPointsViewModel,StaffViewModel>(this, _controller.SetStaff);
		DoUseCommandPoints = new CommandWithSender<UseCommandPointsViewModel>(this, _controller.DoUseCommandPoints);
	}

	public override void Write(ISerializerStream stream)
	{
		base.Write(stream);
		if(stream.DeepSerialize) {stream.SerializeObject("Staff",Staff);}
	}

	public override void Read(ISerializerStream stream)
	{
		base.Read(stream);
		// Reading through the Staff setter restores the ParentUseCommandPoints back-reference;
		// without DeepSerialize, Staff keeps its current value.
		if(stream.DeepSerialize) {Staff = stream.DeserializeObject<StaffViewModel>("Staff");}
	}

	public override void Unbind()
	{
		base.Unbind();
	}

	protected override void FillProperties(List<ViewModelPropertyInfo> list)
	{
		base.FillProperties(list);
		list.Add(new ViewModelPropertyInfo(_StaffProperty,true,false,false,false));
	}

	protected override void FillCommands(List<ViewModelCommandInfo> list)
	{
		base.FillCommands(list);
		// DoUseCommandPoints takes no argument, so it is registered with typeof(void).
		list.Add(new ViewModelCommandInfo("SetStaff", SetStaff) {ParameterType=typeof(StaffViewModel)});
		list.Add(new ViewModelCommandInfo("DoUseCommandPoints", DoUseCommandPoints) {ParameterType=typeof(void)});
	}
}
