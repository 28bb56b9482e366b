/*
 * Holds the state of a gift action as observable holders inherited from the base: budget, chance,
 * relationship change, a success flag and a patron type. It turns three bindable commands into
 * calls on the controller given at wiring time. Each plain property reads or writes its holder's
 * Value, so a change made through either form is the same change. Write and Read carry all five
 * values by key after the base class does its part, with PatronType stored as a number.
 * ParentStaffActionsManager is a plain auto-property that none of these methods read or write.
 */
using System.Collections.Generic;
public class GiftViewModel : GiftViewModelBase
{
    public GiftViewModel( GiftControllerBase controller, bool initialize = true ) 
        : base( controller, initialize )
    {
    }

    public GiftViewModel()
        : base()
    {
    }

    public virtual P<int> BudgetProperty { get { return _BudgetProperty; } }
    public virtual int Budget
    {
        get
        {
            return _BudgetProperty.Value;
        }
        set
        {
            _BudgetProperty.Value = value;
        }
    }

    public virtual P<int> ChanceProperty { get { return _ChanceProperty; } }
    public virtual int Chance
    {
        get
        {
            return _ChanceProperty.Value;
        }
        set
        {
            _ChanceProperty.Value = value;
        }
    }

    public virtual P<int> RelationshipChangeProperty { get { return _RelationshipChangeProperty; } }
    public virtual int RelationshipChange
    {
        get
        {
            return _RelationshipChangeProperty.Value;
        }
        set
        {
            _RelationshipChangeProperty.Value = value;
        }
    }

    public virtual P<bool> SuccessfulProperty { get { return _SuccessfulProperty; } }
    public virtual bool Successful
    {
        get
        {
            return _SuccessfulProperty.Value;
        }
        set
        {
            _SuccessfulProperty.Value = value;
        }
    }

    public virtual P<PatronType> PatronTypeProperty { get { return _PatronTypeProperty; } }
    public virtual PatronType PatronType
    {
        get
        {
            return _PatronTypeProperty.Value;
        }
        set
        {
            _PatronTypeProperty.Value = value;
        }
    }

    public virtual CommandWithSender<GiftViewModel> DoGift { get { return _DoGift; } set { _DoGift = value; } }
    public virtual CommandWithSenderAndArgument<GiftViewModel, int> SetBudget { get { return _SetBudget; } set { _SetBudget = value; } }
    public virtual CommandWithSenderAndArgument<GiftViewModel, PatronType> SetPatronType { get { return _SetPatronType; } set { _SetPatronType = value; } }

    /// <summary>
    /// Write, Read and FillProperties leave this reference out. A GiftViewModel filled through Read
    /// therefore starts with it null unless other code assigns it.
    /// </summary>
    public virtual StaffActionsManagerViewModel ParentStaffActionsManager
    {
        get;
        set;
    }

    protected override void WireCommands( Controller controller )
    {
        base.WireCommands( controller );
        // The controller must be a GiftControllerBase. A null cast result makes the command
        // constructions below throw.
        var concrete = controller as GiftControllerBase;

        DoGift = new CommandWithSender<GiftViewModel>( this, concrete.DoGift );
        SetBudget = new CommandWithSenderAndArgument<GiftViewModel, int>( this, concrete.SetBudget );
        SetPatronType = new CommandWithSenderAndArgument<GiftViewModel, PatronType>( this, concrete.SetPatronType );
    }

    public override void Write( ISerializerStream stream )
    {
        base.Write( stream );
        stream.SerializeInt( "Budget", Budget );
        stream.SerializeInt( "Chance", Chance );
        stream.SerializeInt( "RelationshipChange", RelationshipChange );
        stream.SerializeBool( "Successful", Successful );
        // The enum is written through its numeric value. For example, a member whose value is 2
        // goes to the stream as the int 2.
        stream.SerializeInt( "PatronType", (int)PatronType );
    }

    public override void Read( ISerializerStream stream )
    {
        base.Read( stream );
        Budget = stream.DeserializeInt( "Budget" );
        Chance = stream.DeserializeInt( "Chance" );
        RelationshipChange = stream.DeserializeInt( "RelationshipChange" );
        Successful = stream.DeserializeBool( "Successful" );
        // The cast back does no range check. An int that matches no PatronType member is still
        // assigned as is.
        PatronType = (PatronType)stream.DeserializeInt( "PatronType" );
    }

    public override void Unbind()
    {
        base.Unbind(); 
    }
    
    protected override void FillProperties(List<ViewModelPropertyInfo>list)
    {
        base.FillProperties(list); 
        list.Add( new ViewModelPropertyInfo(_BudgetProperty, false, false, false, false)); 
        list.Add( new ViewModelPropertyInfo(_ChanceProperty, false, false, false, false)); 
        list.Add( new ViewModelPropertyInfo(_RelationshipChangeProperty, false, false, false, false)); 
        list.Add( new ViewModelPropertyInfo(_SuccessfulProperty, false, false, false, false)); 
        // Of the five entries, this is the only one whose third flag is true, and it is also the
        // only one holding an enum rather than an int or bool.
        list.Add( new ViewModelPropertyInfo(_PatronTypeProperty, false, false, true, false)); 
    }

    protected override void FillCommands(List<ViewModelCommandInfo> list)
    {
        base.FillCommands(list); 
        list.Add( new ViewModelCommandInfo("DoGift", DoGift) { ParameterType = typeof(void) }); 
        list.Add( new ViewModelCommandInfo("SetBudget", SetBudget) { ParameterType = typeof(int) }); 
        // Each ParameterType matches the command's generic argument. DoGift takes none and so gets
        // void, while the two setters take int and PatronType.
        list.Add( new ViewModelCommandInfo("SetPatronType", SetPatronType) { ParameterType = typeof(PatronType) }); 
    }
}
