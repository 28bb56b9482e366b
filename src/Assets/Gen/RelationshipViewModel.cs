/*
 * Tracks one candidate's relationship score with a patron, kept between 0 and MAX_RELATIONSHIP.
 * UpdateValue clamps the new score, snapshots the old one through UpdatePreviousValue and then
 * stores the result. The snapshot also reaches the candidate's ReputationViewModel in the patron's
 * district, found through ParentPatron. ParentPatron is not serialized, so it has to be set again
 * after Read before UpdateValue or UpdatePreviousValue is called.
 */
using System.Collections.Generic;
using UnityEngine;

// @Start(header)
// @End

public class RelationshipViewModel : RelationshipViewModelBase
{
    // @Start(members)

    public const int MAX_RELATIONSHIP = 100;

    /// <summary>
    /// Back-reference that UpdatePreviousValue uses to reach the district; Write and Read leave it
    /// out.
    /// </summary>
    private PatronViewModel _ParentPatron;

    // @End

    public RelationshipViewModel(RelationshipControllerBase controller, bool initialize = true)
        : base(controller, initialize)
    {
        // @Start(constructor)
        // @End
    }

    public RelationshipViewModel()
    {
        // @Start(paramLessConstructor)
        // @End
    }

    #region Functions

    /// <summary>
    /// Clamps before storing: with Value 95 and change +10 the result is 100, and with Value 3 and
    /// change -5 it is 0. The snapshot runs before the assignment, so PreviousValue and
    /// PreviousCaptureValue hold the score from before this change.
    /// </summary>
    public void UpdateValue(int change)
    {
        int newValue = Mathf.Clamp(Value + change, 0, MAX_RELATIONSHIP);
        UpdatePreviousValue();
        Value = newValue;
    }

    /// <summary>
    /// Copies the current score into both previous fields, then copies the matching reputation's
    /// Value into its PreviousCaptureValue; that reputation's PreviousValue is not touched.
    /// ParentPatron, its ParentDistrict and the reputation found for CandidateId must all be
    /// non-null, or the dereference throws.
    /// </summary>
    public void UpdatePreviousValue()
    {
        PreviousValue = Value;
        PreviousCaptureValue = Value;

        ReputationViewModel reputation = ParentPatron.ParentDistrict.FindReputation(CandidateId);
        reputation.PreviousCaptureValue = reputation.Value;
    }

    #endregion // Functions

    public virtual P<string> CandidateIdProperty
    {
        get { return _CandidateIdProperty; }
    }

    public virtual string CandidateId
    {
        get { return _CandidateIdProperty.Value; }
        set { _CandidateIdProperty.Value = value; }
    }

    public virtual P<int> ValueProperty
    {
        get { return _ValueProperty; }
    }

    public virtual int Value
    {
        get { return _ValueProperty.Value; }
        set { _ValueProperty.Value = value; }
    }

    public virtual P<int> PreviousValueProperty
    {
        get { return _PreviousValueProperty; }
    }

    public virtual int PreviousValue
    {
        get { return _PreviousValueProperty.Value; }
        set { _PreviousValueProperty.Value = value; }
    }

    public virtual P<int> PreviousCaptureValueProperty
    {
        get { return _PreviousCaptureValueProperty; }
    }

    public virtual int PreviousCaptureValue
    {
        get { return _PreviousCaptureValueProperty.Value; }
        set { _PreviousCaptureValueProperty.Value = value; }
    }

    public virtual PatronViewModel ParentPatron
    {
        get { return _ParentPatron; }
        set
        {
            _ParentPatron = value;
        }
    }

    protected override void WireCommands(Controller controller)
    {
        // @Start(wireCommands)
        // @End
    }

    /// <summary>
    /// Persists the candidate id and the three scores under their own names. Read restores them in
    /// the same order and does not clamp them again.
    /// </summary>
    public override void Write(ISerializerStream stream)
    {
        base.Write(stream);
        stream.SerializeString("CandidateId", CandidateId);
        stream.SerializeInt("Value", Value);
        stream.SerializeInt("PreviousValue", PreviousValue);
        stream.SerializeInt("PreviousCaptureValue", PreviousCaptureValue);
    }

    public override void Read(ISerializerStream stream)
    {
        base.Read(stream);
        CandidateId = stream.DeserializeString("CandidateId");
        Value = stream.DeserializeInt("Value");
        PreviousValue = stream.DeserializeInt("PreviousValue");
        PreviousCaptureValue = stream.DeserializeInt("PreviousCaptureValue");
    }

    public override void Unbind()
    {
        base.Unbind();

        // @Start(unbind)
        // @End
    }

    protected override void FillProperties(List<ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
        list.Add(new ViewModelPropertyInfo(_CandidateIdProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_ValueProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_PreviousValueProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_PreviousCaptureValueProperty, false, false, false, false));

        // @Start(props)
        // @End
    }

    protected override void FillCommands(System.Collections.Generic.List<ViewModelCommandInfo> list)
    {
        base.FillCommands(list);

        // @Start(commands)
        // @End
    }

    // @Start(footer)
    // @End
}
