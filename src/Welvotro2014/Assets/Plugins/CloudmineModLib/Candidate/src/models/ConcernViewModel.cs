using System;

using UnityEngine;


/**
 * This class should not define directly GUI compononents. A ConcernView that observes
 * any changes made here should be responsible for displaying changes accordingly.
 * Use the lifecycle methods to define bind/unbind behavior.
 */
public class ConcernViewModel : ConcernViewModelBase
{
    //parent model references
    private DistrictViewModel _ParentDistrict;

    //constants
    public const int MAX_CONCERN_LEVEL = 6;
    /// <summary>
    /// Value runs from 0 to MAX_CONCERN, and each of the first five levels spans CONCERN_PER_LEVEL.
    /// </summary>
    public const int MAX_CONCERN = 100;

    //utilities
    private const int CONCERN_PER_LEVEL = 20;

    public ConcernViewModel(ConcernControllerBase controller, bool initialize = true) : base (controller, initialize)
    {
    }

    public ConcernViewModel()
    {
        
    }

    public void Increase(int amount) {
        // Amounts must be non-negative; the direction comes from choosing Increase or Decrease.
        Assertion.Assert(amount >= 0);
		
        int newValue = this.Value + amount;
        if (newValue > MAX_CONCERN) 
        {
            newValue = MAX_CONCERN;
        }

        this.SetValue(newValue);
    }

    public void Decrease(int amount) {
        Assertion.Assert(amount >= 0);

        int newValue = this.Value - amount;
        if (newValue < 0)
        {
            newValue = 0;
        }
        this.SetValue(newValue);
    }

    public void SetValue(int newValue) {
        // PreviousValue must be captured before Value changes. Assigning Value directly, as Read
        // does, skips both this step and the clamp.
        this.UpdatePreviousValue();
        this.Value = Mathf.Clamp(newValue, 0, MAX_CONCERN);
    }
    

    public int Level { 
       get{ return ResolveLevel(this.Value); } 
    }

    private void UpdatePreviousValue() {
        this.PreviousValue = this.Value;
    }

    /*
	 * determines the concern level given the value
	 */
    public static int ResolveLevel(int concernValue) {
        // Level scale: 0-20 is level 1, 21-40 level 2, and so on up to 81-99 as level 5. Exactly
        // 100 is level 6, matching MAX_CONCERN_LEVEL. Negative values land in level 1; values
        // above 100 assert and return 0.
        if (concernValue == ConcernViewModel.MAX_CONCERN) {
            return 6;
        }
		
        for (int i = 1; i <= 5; ++i) {
            if (concernValue <= i*CONCERN_PER_LEVEL) {
                return i;
            }
        }
		
		Assertion.Assert(false, "Invalid concern value: " + concernValue);
		return 0;
	}

	/*
     * concern bars are drawn in segments. Given a concern value, this returns the fill ratio
     * for the bar of the current level, math with magic numbers is below. It should be easier to explain
     * with a simple image on a; sheet of paper.
     */
    
    public float CurrentLevelRatio {
        get {
            try {
                return ResolveLevelRatio(this.Value); 
            }
            catch (Exception e) {
                // Failures are rethrown with the district's name appended, which needs
                // ParentDistrict to be set.
                throw new Exception(e.Message + String.Format (" (from district {0})", ParentDistrict.Name));
            }
        }
    }
		
    public static float ResolveLevelRatio(int concernValue) {
        int levelResolution = ResolveLevel(concernValue);
        // The result is the value within the current level as a fraction of one segment. For
        // example, 45 is level 3, giving (45 - 40) / 20 = 0.25. A boundary such as 40 stays in
        // level 2 and reads as a full bar (1.0), while 100 is level 6 with ratio 0.
        int actual = concernValue - ((levelResolution - 1) * CONCERN_PER_LEVEL);
        return actual / (float)CONCERN_PER_LEVEL;
    }
	//************************<<
	//begin generated properties for ConcernViewModel
    /**
     * name of the concern
     */
    public virtual P<string> NameProperty { 
        get { return _NameProperty; }
    }

    public virtual string Name { 
        get { return _NameProperty.Value; } 
        set { _NameProperty.Value = value; }
    }

    public virtual P<int> ValueProperty { 
        get { return _ValueProperty; }
    }

    public virtual int Value { 
        get { return _ValueProperty.Value; } 
        set { _ValueProperty.Value = value; }
    }

    public virtual P<int> PreviousValueProperty { 
        get { return _PreviousValueProperty; }
    }

    public virtual int PreviousValue { 
        get { return _PreviousValueProperty.Value; } 
        set { _PreviousValueProperty.Value = value; }
    }

    //************************<<
    //begin parent references for ConcernViewModel
    public virtual DistrictViewModel ParentDistrict {
        get { return _ParentDistrict; }
        set { _ParentDistrict = value; }
    }
        
    /// <summary>
    /// Wire the commands defined in controller to the commands defined in this ViewModel.
    /// This method is called by ControllerBase automatically during setup UI.
    /// </summary>
    /// <param name="controller"></param>
    protected override void WireCommands(Controller controller)
    {
    }

    //************************<<
    //begin data binding for ConcernViewModel

    /// Called automatically to give the ViewModel an opportunity to persist the model.
    public override void Write(ISerializerStream stream)
    {
        base.Write(stream);
        stream.SerializeString("Name", Name);
        stream.SerializeInt("Value", Value);
        stream.SerializeInt("PreviousValue", PreviousValue);
    }

    /// Called automatically to give the ViewModel an opportunity to restore the model.
    public override void Read(ISerializerStream stream)
    {
        base.Read(stream);
        Name = stream.DeserializeString("Name");
        Value = stream.DeserializeInt("Value");
        PreviousValue = stream.DeserializeInt("PreviousValue");
    }

    /// Called when the ViewModel is no longer needed so that it can unregister event handlers
    /// and do other cleanup if necessary.
    public override void Unbind()
    {
        base.Unbind();
    }

    /// <summary>
    /// Fills the list of all properties on this ViewModel (including inherited ones).
    /// </summary>
    /// <param name="list">The list of properties to which this model's properties should be added.</param>
    protected override void FillProperties(System.Collections.Generic.List<ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
        list.Add(new ViewModelPropertyInfo(_NameProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_ValueProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_PreviousValueProperty, false, false, false, false));
    }

    /// <summary>
    /// Fills the list of all commands on this ViewModel (including inherited ones).
    /// </summary>
    /// <param name="list">The list of commands to which this model's commands should be added.</param>
    protected override void FillCommands(System.Collections.Generic.List<ViewModelCommandInfo> list)
    {
        base.FillCommands(list);
    }
}
