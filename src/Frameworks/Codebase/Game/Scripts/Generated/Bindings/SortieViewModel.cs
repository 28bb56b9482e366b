/*
 * Holds the state of one sortie as observable P<T> values: a staff member, a district, a concern
 * name, a budget, a success flag, a reputation change with its minimum and maximum, and a
 * logistics value. Six commands forward to a SortieControllerBase. Assigning Staff or District
 * also points the assigned object back at this sortie through ParentSortie. Write and Read always
 * persist the scalar values, and persist the two nested view models only when the stream is
 * deep-serializing. AiBribeView uses a bare instance to compute reputation gains without executing
 * a sortie.
 */
using System.Collections.Generic;

using Common.Query;
using Common.Signal;

using UnityEngine;

using Game;

public class SortieViewModel : SortieViewModelBase
{
	public SortieViewModel(SortieControllerBase controller, bool initialize = true)
		: base(controller, initialize)
	{
	}

	public SortieViewModel()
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
	/// Setting a non-null staff also sets its ParentSortie to this sortie; assigning null changes
	/// only this property and leaves the previous staff's ParentSortie as it was.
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
			if(value!=null) {value.ParentSortie = this;}
		}
	}
	
	public virtual P<DistrictViewModel> DistrictProperty
	{
		get
		{
			return this._DistrictProperty;
		}
	}

	/// <summary>
	/// Same back-reference rule as Staff: a non-null district gets its ParentSortie set to this
	/// sortie.
	/// </summary>
	public virtual DistrictViewModel District
	{
		get
		{
			return this._DistrictProperty.Value;
		}
		set
		{
		    this._DistrictProperty.Value = value;
			if(value!=null) {value.ParentSortie = this;}
		}
	}
	
	public virtual P<string> ConcernProperty
	{
		get
		{
			return this._ConcernProperty;
		}
	}

	public virtual string Concern
	{
		get
		{
			return this._ConcernProperty.Value;
		}
		set
		{
		    this._ConcernProperty.Value = value;
		}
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
	
	public virtual P<bool> SuccessfulProperty
	{
		get
		{
			return this._SuccessfulProperty;
		}
	}

	public virtual bool Successful
	{
		get
		{
			return this._SuccessfulProperty.Value;
		}
		set
		{
		    this._SuccessfulProperty.Value = value;
		}
	}
	
	public virtual P<int> ReputationChangeProperty
	{
		get
		{
			return this._ReputationChangeProperty;
		}
	}

	public virtual int ReputationChange
	{
		get
		{
			return this._ReputationChangeProperty.Value;
		}
		set
		{
		    this._ReputationChangeProperty.Value = value;
		}
	}
	
	/// <summary>
	/// AiBribeView reads this value after passing the sortie to
	/// SortieController.ComputeReputationGain, and uses it as the gain that decides between bribing
	/// and campaigning.
	/// </summary>
	public virtual P<int> MinReputationChangeProperty
	{
		get
		{
			return this._MinReputationChangeProperty;
		}
	}

	public virtual int MinReputationChange
	{
		get
		{
			return this._MinReputationChangeProperty.Value;
		}
		set
		{
		    this._MinReputationChangeProperty.Value = value;
		}
	}
	
	public virtual P<int> MaxReputationChangeProperty
	{
		get
		{
			return this._MaxReputationChangeProperty;
		}
	}

	public virtual int MaxReputationChange
	{
		get
		{
			return this._MaxReputationChangeProperty.Value;
		}
		set
		{
		    this._MaxReputationChangeProperty.Value = value;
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
	
	public virtual CommandWithSenderAndArgument<SortieViewModel,StaffViewModel> SetStaff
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
	
	public virtual CommandWithSenderAndArgument<SortieViewModel,DistrictViewModel> SetDistrict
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
	
	public virtual CommandWithSenderAndArgument<SortieViewModel,string> SetConcern
	{
		get
		{
			return this._SetConcern;
		}
		set
		{
			this._SetConcern = value;
		}
	}
	
	public virtual CommandWithSenderAndArgument<SortieViewModel,int> SetBudget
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
	
	public virtual CommandWithSender<SortieViewModel> DoSortie
	{
		get
		{
			return this._DoSortie;
		}
		set
		{
			this._DoSortie = value;
		}
	}
	
	public virtual CommandWithSender<SortieViewModel> Clear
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
	
	/// <summary>
	/// Plain back-reference with no observable, so it is neither serialized nor listed in
	/// FillProperties; it is set only from outside this class.
	/// </summary>
	private StaffActionsManagerViewModel _ParentStaffActionsManager;
	public virtual StaffActionsManagerViewModel ParentStaffActionsManager
	{
		get
		{
			return this._ParentStaffActionsManager;
		}
		set
		{
			this._ParentStaffActionsManager = value;
		}
	}

	protected override void WireCommands(Controller controller)
	{
		
		// The controller must be a SortieControllerBase; for any other type the cast gives null
		// and the first command creation throws a NullReferenceException. Each command is created
		// with this view model as its sender.
		SortieControllerBase _controller = controller as SortieControllerBase;
		SetStaff = new CommandWithSenderAndArgument<SortieViewModel,StaffViewModel>(this, _controller.SetStaff);
		SetDistrict = new CommandWithSenderAndArgument<SortieViewModel,DistrictViewModel>(this, _controller.SetDistrict);
		SetConcern = new CommandWithSenderAndArgument<SortieViewModel,string>(this, _controller.SetConcern);
		SetBudget = new CommandWithSenderAndArgument<SortieViewModel,int>(this, _controller.SetBudget);
		DoSortie = new CommandWithSender<SortieViewModel>(this, _controller.DoSortie);
		Clear = new CommandWithSender<SortieViewModel>(this, _controller.Clear);
	}

	public override void Write(ISerializerStream stream)
	{
		base.Write(stream);
		// Staff and District are written only for deep serialization; otherwise the nested objects
		// are left out of the stream.
		if(stream.DeepSerialize) {stream.SerializeObject("Staff",Staff);}
		if(stream.DeepSerialize) {stream.SerializeObject("District",District);}
		stream.SerializeString("Concern", Concern);
		stream.SerializeInt("Budget", Budget);
		stream.SerializeBool("Successful", Successful);
		stream.SerializeInt("ReputationChange", ReputationChange);
		stream.SerializeInt("MinReputationChange", MinReputationChange);
		stream.SerializeInt("MaxReputationChange", MaxReputationChange);
		stream.SerializeInt("Logistics", Logistics);
	}

	public override void Read(ISerializerStream stream)
	{
		base.Read(stream);
		// Nested objects are read back only under the same DeepSerialize condition as in Write,
		// and they go through the property setters so their ParentSortie back-reference is
		// restored; without deep serialization, Staff and District keep their current values.
		if(stream.DeepSerialize) {Staff = stream.DeserializeObject<StaffViewModel>("Staff");}
		if(stream.DeepSerialize) {District = stream.DeserializeObject<DistrictViewModel>("District");}
		Concern = stream.DeserializeString("Concern");
		Budget = stream.DeserializeInt("Budget");
		Successful = stream.DeserializeBool("Successful");
		ReputationChange = stream.DeserializeInt("ReputationChange");
		MinReputationChange = stream.DeserializeInt("MinReputationChange");
		MaxReputationChange = stream.DeserializeInt("MaxReputationChange");
		Logistics = stream.DeserializeInt("Logistics");
	}

	public override void Unbind()
	{
		base.Unbind();
	}

	protected override void FillProperties(List<ViewModelPropertyInfo> list)
	{
		base.FillProperties(list);
		// The first flag is true only for the two entries whose value is a view model, Staff and
		// District; every scalar property passes false for all four flags.
		list.Add(new ViewModelPropertyInfo(_StaffProperty,true,false,false,false));
		list.Add(new ViewModelPropertyInfo(_DistrictProperty,true,false,false,false));
		list.Add(new ViewModelPropertyInfo(_ConcernProperty,false,false,false,false));
		list.Add(new ViewModelPropertyInfo(_BudgetProperty,false,false,false,false));
		list.Add(new ViewModelPropertyInfo(_SuccessfulProperty,false,false,false,false));
		list.Add(new ViewModelPropertyInfo(_ReputationChangeProperty,false,false,false,false));
		list.Add(new ViewModelPropertyInfo(_MinReputationChangeProperty,false,false,false,false));
		list.Add(new ViewModelPropertyInfo(_MaxReputationChangeProperty,false,false,false,false));
		list.Add(new ViewModelPropertyInfo(_LogisticsProperty,false,false,false,false));
	}

	protected override void FillCommands(List<ViewModelCommandInfo> list)
	{
		base.FillCommands(list);
		// ParameterType records each command's argument type for the binding layer; the two
		// commands without an argument use typeof(void).
		list.Add(new ViewModelCommandInfo("SetStaff", SetStaff) {ParameterType=typeof(StaffViewModel)});
		list.Add(new ViewModelCommandInfo("SetDistrict", SetDistrict) {ParameterType=typeof(DistrictViewModel)});
		list.Add(new ViewModelCommandInfo("SetConcern", SetConcern) {ParameterType=typeof(string)});
		list.Add(new ViewModelCommandInfo("SetBudget", SetBudget) {ParameterType=typeof(int)});
		list.Add(new ViewModelCommandInfo("DoSortie", DoSortie) {ParameterType=typeof(void)});
		list.Add(new ViewModelCommandInfo("Clear", Clear) {ParameterType=typeof(void)});
	}
}
