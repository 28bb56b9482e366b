/*
 * Models a patron's relationships with the candidates of a district and turns relationship values
 * into game effects. DoUpdateRelationship moves points from one candidate's relationship to the
 * opponent's and keeps both within 0 to 100. It then signals the district and both reputation
 * views, and recomputes that candidate's funds. The static helpers map a relationship value to a
 * level from 1 to 10, or measure its distance from 50, and turn that into command point, fund and
 * reputation modifiers. The generated part exposes the observable properties, wires the
 * UpdateRelationship command to the controller and serializes the patron.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using UnityEngine;


public class PatronViewModel : PatronViewModelBase
{
    /// <summary>
    /// Width of one relationship level, so values 0 to 100 fall into levels 1 to 10.
    /// </summary>
    private const int VALUE_PER_LEVEL = 10;
    /// <summary>
    /// Indexed by level minus one; its ten entries cover levels 1 to 10, so relationship values
    /// must stay within 0 to 100.
    /// </summary>
    private static readonly int[] COMMAND_POINTS_EFFECT_PER_LEVEL = { 2, 2, 1, 1, 0, 0, -1, -1, -2, -2 };
    private static readonly float[] WEALTHY_FUNDS_MODIFIER_PER_LEVEL = { 0.1f,0.2f,0.3f,0.4f,0.5f,0.6f,0.7f,0.8f,0.9f,1.0f };

    private DistrictViewModel _ParentDistrict;

    public PatronViewModel(PatronControllerBase controller, bool initialize = true)
            : base(controller, initialize)
    {
    }

    public PatronViewModel()
    {
    }

    /// <summary>
    /// Linear search by exact candidate id. A null candidateId throws on Equals; if nothing
    /// matches, it asserts and returns null.
    /// </summary>
    public RelationshipViewModel FindRelationship(string candidateId)
    {
        for (int i = 0; i < Relations.Count; i++)
        {
            RelationshipViewModel item = Relations[i];
            if (candidateId.Equals(item.CandidateId))
            {
                return item;
            }
        }
        Assertion.Assert(false, "Can't find Relationship for the specified candidate: " + candidateId);
        return null;
    }

    /// <summary>
    /// Returns the first relation whose id differs from candidateId, which assumes two candidates
    /// per patron.
    /// </summary>
    public RelationshipViewModel FindOpponentRelationship(string candidateId)
    {
        for (int i = 0; i < Relations.Count; i++)
        {
            RelationshipViewModel item = Relations[i];
            if (!candidateId.Equals(item.CandidateId))
            {
                return item;
            }
        }
        Assertion.Assert(false, "Can't find opponent Relationship for the specified candidate: " + candidateId + ". Seems like all candidates have the same name.");
        return null;
    }

    /// <summary>
    /// Clamps the change so the candidate ends within 0 to 100 and gives the opponent the opposite
    /// amount. For example, at 90 with +20 the sum 110 gives change 20 - 10 = 10, so the values
    /// become 100 and its opponent loses 10. At 5 with -20 the change becomes -5.
    /// </summary>
    public void DoUpdateRelationship(string candidateId, int changeValue)
    {
        RelationshipViewModel currentRelationship = FindRelationship(candidateId);

        int change = changeValue;
        if (currentRelationship.Value + changeValue > 100)
        {
            change -= (currentRelationship.Value+changeValue) - 100;
        }
        if (currentRelationship.Value + changeValue < 0)
        {
            change = -currentRelationship.Value;
        }

        currentRelationship.UpdateValue(change);

        RelationshipViewModel changingRelationship = FindOpponentRelationship(candidateId);
        changingRelationship.UpdateValue(-change);

        Assertion.Assert(currentRelationship.Value + changingRelationship.Value == 100);

        // Clearing first makes the second assignment a real change of value even when this patron
        // was already the last one updated.
        ParentDistrict.LastUpdatedPatron = null;
        ParentDistrict.LastUpdatedPatron = Identifier;

        SignalReputationView(candidateId);
        ParentDistrict.OwnershipSignal++;

        // Must run after the relationship update, because the funds limit is re-resolved through
        // the funds controller and Available is scaled by the new limit divided by the old one.
        UpdateDistrictFunds(ParentDistrict, candidateId);
    }

    private void UpdateDistrictFunds(DistrictViewModel district, string candidateId)
    {
        FundsViewModel funds = district.FindFunds(candidateId);
        funds.RefillFundsBasedFromReputation();
    }

    public void UpdateRelationshipsPreviousValue()
    {
        for (int i = 0; i < Relations.Count; i++)
        {
            Relations[i].UpdatePreviousValue();
        }
    }

    /// <summary>
    /// Bumps counters on both the candidate's reputation and its opponent's, since a relationship
    /// shift moves both.
    /// </summary>
    private void SignalReputationView(string candidateId)
    {
        ReputationViewModel reputation = ParentDistrict.FindReputation(candidateId);
        reputation.ViewSignal++;
        reputation.Opponent.ViewSignal++;
    }

    /// <summary>
    /// Linear in the distance from 50. At 75 the result is 25 / 50 * 0.75 = 0.375; the range is
    /// -0.75 at 0 to 0.75 at 100.
    /// </summary>
    public static float ResolveRaiseFundsEffect(int relationshipValue)
    {
        int defaultValue = 50;
        return (float)(relationshipValue - defaultValue) / (float)defaultValue * 0.75f;;
    }

    /// <summary>
    /// At 35 the level is 4, which reads index 3 and gives 1 command point; levels 9 and 10 give
    /// -2.
    /// </summary>
    public static int ResolveLogisticsEffect(int relationshipValue)
    {
        int level = ResolveRelationshipLevel(relationshipValue);
        return COMMAND_POINTS_EFFECT_PER_LEVEL[level - 1];
    }

    /// <summary>
    /// Same shape as the funds effect, scaled by 0.5: -0.5 at 0, 0 at 50 and 0.5 at 100.
    /// </summary>
    public static float ResolveReputationEffect(int relationshipValue)
    {
        int defaultValue = 50;
        return (float)(relationshipValue - defaultValue) / (float)defaultValue * 0.5f;
    }

    /// <summary>
    /// Rounds up to the next multiple of ten: 10 gives 1, 11 gives 2 and 100 gives 10. Zero is
    /// special-cased to 1 so it still indexes the per-level tables.
    /// </summary>
    public static int ResolveRelationshipLevel(int value)
    {
        if (value == 0)
        {
            return 1;
        }
        int division = value/VALUE_PER_LEVEL;
        int reminder = value%VALUE_PER_LEVEL;
        if (reminder > 0)
        {
            return division + 1;
        }
        return division;
    }

    /// <summary>
    /// At 55 the level is 6 and the modifier is 0.6.
    /// </summary>
    public static float ResolveWealthyFundsModifier(int relationshipValue)
    {
        int level = ResolveRelationshipLevel(relationshipValue);
        return WEALTHY_FUNDS_MODIFIER_PER_LEVEL[level - 1];
    }

    #region Properties

    public string LocalizedName
    {
        get { return ResolveLocalizedName(Type); }
    }

    #endregion

    #region Utils
    public static string ResolveLocalizedName(PatronType type)
    {
        switch (type)
        {
            case PatronType.Funds:
                return Game.LocalizationCenter.GetTranslation("WealthyPatron");
            case PatronType.Influence:
                return Game.LocalizationCenter.GetTranslation("InfluentialPatron");
            case PatronType.Popularity:
                return Game.LocalizationCenter.GetTranslation("PopularPatron");
        }
        Assertion.Assert(false, "Can't get name for the type: " + type);
        return null;
    }

    /// <summary>
    /// Matches the enum member names exactly and case-sensitively. Any other string, null included,
    /// asserts and falls back to Funds.
    /// </summary>
    public static PatronType Convert(string type)
    {
        if (PatronType.Funds.ToString().Equals(type))
        {
            return PatronType.Funds;
        }
        if (PatronType.Influence.ToString().Equals(type))
        {
            return PatronType.Influence;
        }
        if (PatronType.Popularity.ToString().Equals(type))
        {
            return PatronType.Popularity;
        }
        Assertion.Assert(false, "Can't convert: " + type);
        return PatronType.Funds;
    }
    #endregion

	// Generated... 
	#region PropertiesGenerated
	#region Name
	/// <summary>
	/// Gets the observable Name property object. Can be used to bind to Name property value or subscribe to change event.
	/// </summary>
	public virtual P<string> NameProperty
	{
		get { return _NameProperty; }
	}

	/// <summary>
	/// Gets the value of Name as of the last data-binding update.
	/// </summary>
	public virtual string Name
	{
		get
		{
			 return _NameProperty.Value; 
		}
		
		set
		{
			 _NameProperty.Value = value;
		}
	}
	#endregion

	#region AvatarId
	/// <summary>
	/// Gets the observable AvatarId property object. Can be used to bind to AvatarId property value or subscribe to change event.
	/// </summary>
	public virtual P<string> AvatarIdProperty
	{
		get { return _AvatarIdProperty; }
	}

	/// <summary>
	/// Gets the value of AvatarId as of the last data-binding update.
	/// </summary>
	public virtual string AvatarId
	{
		get
		{
			 return _AvatarIdProperty.Value; 
		}
		
		set
		{
			 _AvatarIdProperty.Value = value;
		}
	}
	#endregion

	#region Type
	/// <summary>
	/// Gets the observable Type property object. Can be used to bind to Type property value or subscribe to change event.
	/// </summary>
	public virtual P<PatronType> TypeProperty
	{
		get { return _TypeProperty; }
	}

	/// <summary>
	/// Gets the value of Type as of the last data-binding update.
	/// </summary>
	public virtual PatronType Type
	{
		get
		{
			 return _TypeProperty.Value; 
		}
		
		set
		{
			 _TypeProperty.Value = value;
		}
	}
	#endregion

	#region Relations
	/// <summary>
	/// Gets the observable list of Relations. Can be used to bind to events or alter contents.
	/// </summary>
	public virtual ModelCollection<RelationshipViewModel> Relations
	{
		get { return _RelationsProperty; }
	}

	#endregion

	#region Collection
	/// <summary>
	/// Gets the observable list of Collection. Can be used to bind to events or alter contents.
	/// </summary>
	public virtual ModelCollection<string> Collection
	{
		get { return _CollectionProperty; }
	}

	#endregion

	#region UpdateRelationship
	public virtual CommandWithSenderAndArgument<PatronViewModel, UpdateRelationshipParams> UpdateRelationship
	{ 
		get
		{
		    return _UpdateRelationship;
		}

		set
		{
		    _UpdateRelationship = value;
		}
	}

	#endregion

	#region ParentDistrict
	public virtual DistrictViewModel ParentDistrict
	{ 
		get
		{
		    return _ParentDistrict;
		}

		set
		{
		    _ParentDistrict = value;
		}
	}
	#endregion

	#endregion

	protected override void WireCommands(Controller controller)
	{
		PatronControllerBase concreteController = controller as PatronControllerBase;
		UpdateRelationship = new CommandWithSenderAndArgument<PatronViewModel, UpdateRelationshipParams>(this, concreteController.UpdateRelationship);
	}
	
	public override void Write(ISerializerStream stream)
	{
		base.Write(stream);
		
		stream.SerializeString("Name", Name);
		stream.SerializeString("AvatarId", AvatarId);
		stream.SerializeInt("Type", (int)Type);
		// Relations are nested view models, so they are written only on deep serialization; Read
		// mirrors this check so both sides stay in step.
		if (stream.DeepSerialize)
		{
		     stream.SerializeArray("Relations", Relations);
		}
	}
	
	public override void Read(ISerializerStream stream)
	{
		base.Read(stream);
		
		Name = stream.DeserializeString("Name");
		AvatarId = stream.DeserializeString("AvatarId");
		Type = (PatronType)stream.DeserializeInt("Type");
		if (stream.DeepSerialize)
		{
		    // Cleared before filling so the loaded list replaces the current relations instead of
		    // adding to them.
		    Relations.Clear();
		    Relations.AddRange(stream.DeserializeObjectArray<RelationshipViewModel>("Relations"));
		}
	}
	
	public override void Unbind()
	{
		base.Unbind();
		// Detaches the handler that sets ParentPatron on added relations.
		_RelationsProperty.CollectionChanged -= RelationsCollectionChanged;
	}
	
    protected override void FillProperties(System.Collections.Generic.List<ViewModelPropertyInfo> list)
	{
	    base.FillProperties(list);
		
		list.Add(new ViewModelPropertyInfo(_NameProperty, false, false, false, false));
		list.Add(new ViewModelPropertyInfo(_AvatarIdProperty, false, false, false, false));
		list.Add(new ViewModelPropertyInfo(_TypeProperty, false, false, true, false));
		list.Add(new ViewModelPropertyInfo(_RelationsProperty, true, true, false, false));
		list.Add(new ViewModelPropertyInfo(_CollectionProperty, false, true, false, false));
	}
	
	protected override void FillCommands(System.Collections.Generic.List<ViewModelCommandInfo> list)
	{
		base.FillCommands(list);
		
		list.Add(new ViewModelCommandInfo("UpdateRelationship", UpdateRelationship) { ParameterType = typeof(UpdateRelationshipParams) });
	}
	
	/// <summary>
	/// Each relation added to the collection gets this patron as its parent, which ties it back to
	/// its owner.
	/// </summary>
	protected override void RelationsCollectionChanged(NotifyCollectionChangedEventArgs args)
	{
	    foreach (var item in args.NewItems.OfType<RelationshipViewModel>())
	    {
	        item.ParentPatron = this;
	    }
	}
}
