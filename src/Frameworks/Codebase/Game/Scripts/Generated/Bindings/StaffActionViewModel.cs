/*
 * Holds a staff member, a district and a logistics value for a staff action, with commands to set
 * the two view models and to clear, each forwarded to a StaffActionControllerBase. Assigning Staff
 * or District sets the assigned object's ParentStaffAction to this instance. Serialization always
 * writes Logistics, and writes the nested Staff and District only when the stream deep-serializes.
 * Read restores them in the same order through the setters.
 */
using System.Collections.Generic;

using Common.Query;
using Common.Signal;

using UnityEngine;

using Game;

public class StaffActionViewModel : StaffActionViewModelBase
{
	public StaffActionViewModel(StaffActionControllerBase controller, bool initialize = true)
		: base(controller, initialize)
	{
	}

	public StaffActionViewModel()
	{
	}
	
	public virtual P<StaffViewModel> StaffProperty
	{
		get
		{
			return this._StaffProperty;
		}
	}

	/// <summary>
	/// A null assignment sets only this property; the back-reference is written solely for non-null
	/// values.
	/// </summary>
	public virtual StaffViewModel Staff
	{
		get
		{
			return this._StaffProperty.Value;
		}
		set
		{
		    this._StaffProperty.Value = value;
			if(value!=null) {value.ParentStaffAction = this;}
		}
	}
	
	public virtual P<DistrictViewModel> DistrictProperty
	{
		get
		{
			return this._DistrictProperty;
		}
	}

	public virtual DistrictViewModel District
	{
		get
		{
			return this._DistrictProperty.Value;
		}
		set
		{
		    this._DistrictProperty.Value = value;
			if(value!=null) {value.ParentStaffAction = this;}
		}
	}
	
	public virtual P<int> LogisticsProperty
	{
		get
		{
			return this._LogisticsProperty;
		}
	}

	public virtual int Logistics
	{
		get
		{
			return this._LogisticsProperty.Value;
		}
		set
		{
		    this._LogisticsProperty.Value = value;
		}
	}
	
	public virtual CommandWithSenderAndArgument<StaffActionViewModel,StaffViewModel> SetStaff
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
	
	public virtual CommandWithSenderAndArgument<StaffActionViewModel,DistrictViewModel> SetDistrict
	{
		get
		{
			return this._SetDistrict;
		}
		set
		{
			this._SetDistrict = value;
		}
	}
	
	public virtual CommandWithSender<StaffActionViewModel> Clear
	{
		get
		{
			return this._Clear;
		}
		set
		{
			this._Clear = value;
		}
	}

	protected override void WireCommands(Controller controller)
	{
		
		// The cast must succeed: with any controller other than a StaffActionControllerBase,
		// _controller is null and the next line throws a NullReferenceException.
		StaffActionControllerBase _controller = controller as StaffActionControllerBase;
		SetStaff = new CommandWithSenderAndArgument<StaffActionViewModel,StaffViewModel>(this, _controller.SetStaff);
		SetDistrict = new CommandWithSenderAndArgument<StaffActionViewModel,DistrictViewModel>(this, _controller.SetDistrict);
		Clear = new CommandWithSender<StaffActionViewModel>(this, _controller.Clear);
	}

	public override void Write(ISerializerStream stream)
	{
		base.Write(stream);
		// Without DeepSerialize the nested view models are skipped, and Read then leaves Staff and
		// District as they were.
		if(stream.DeepSerialize) {stream.SerializeObject("Staff",Staff);}
		if(stream.DeepSerialize) {stream.SerializeObject("District",District);}
		stream.SerializeInt("Logistics", Logistics);
	}

	public override void Read(ISerializerStream stream)
	{
		base.Read(stream);
		if(stream.DeepSerialize) {Staff = stream.DeserializeObject<StaffViewModel>("Staff");}
		if(stream.DeepSerialize) {District = stream.DeserializeObject<DistrictViewModel>("District");}
		Logistics = stream.DeserializeInt("Logistics");
	}

	public override void Unbind()
	{
		base.Unbind();
	}

	protected override void FillProperties(List<ViewModelPropertyInfo> list)
	{
		base.FillProperties(list);
		// The view-model-typed Staff and District pass true as the first flag, while Logistics
		// passes false for all four.
		list.Add(new ViewModelPropertyInfo(_StaffProperty,true,false,false,false));
		list.Add(new ViewModelPropertyInfo(_DistrictProperty,true,false,false,false));
		list.Add(new ViewModelPropertyInfo(_LogisticsProperty,false,false,false,false));
	}

	protected override void FillCommands(List<ViewModelCommandInfo> list)
	{
		base.FillCommands(list);
		// Clear takes no argument, so its ParameterType is typeof(void).
		list.Add(new ViewModelCommandInfo("SetStaff", SetStaff) {ParameterType=typeof(StaffViewModel)});
		list.Add(new ViewModelCommandInfo("SetDistrict", SetDistrict) {ParameterType=typeof(DistrictViewModel)});
		list.Add(new ViewModelCommandInfo("Clear", Clear) {ParameterType=typeof(void)});
	}
}
