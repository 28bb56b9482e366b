/*
 * A view model that owns the game's districts in two collections: Districts holds every known
 * district, and CurrentMapDistricts holds those in the map now in play. Lookups, per-turn blockade
 * countdowns and per-candidate counts all scan CurrentMapDistricts, except FindDistrict, which
 * searches the full list by both district set and id. Adding items to either collection runs a
 * change handler that points each new district's ParentDistrictsManager at this manager, and
 * Unbind detaches those handlers. Six commands are forwarded to the controller, and the
 * collections are serialized only on deep streams.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using UnityEngine;

public class DistrictsManagerViewModel : DistrictsManagerViewModelBase
{
    /// <summary>
    /// Back-reference to the owning model center; it is not serialized here.
    /// </summary>
    ModelCenterViewModel _ParentModelCenter;


    public DistrictsManagerViewModel (DistrictsManagerControllerBase controller, bool initialize = true)
        : base (controller, initialize)
    { }

    public DistrictsManagerViewModel ()
    {}


    /// <summary>
    /// Performs a linear scan and returns the first district whose Identifier equals districtId and
    /// whose DistrictSet equals districtSetId. With no match it reports through Assertion.Assert
    /// with both ids in the message, and if execution continues it returns null. Each entry must
    /// have non-null Identifier and DistrictSet, because Equals is called on them.
    /// </summary>
    public DistrictViewModel FindDistrict (string districtSetId, string districtId)
    {
        for (int i = 0; i < Districts.Count; i++)
        {
            var curr = Districts[i];
            if (curr.Identifier.Equals (districtId) && curr.DistrictSet.Equals (districtSetId))
            {
                return Districts[i];
            }
        }

        Assertion.Assert (false, string.Format ("Can't find district ({0}, {1})", districtSetId, districtId));
        return null;
    }

    /// <summary>
    /// Matches only on Identifier within the current map and returns the first hit. Unlike
    /// FindDistrict, a miss returns null without any assertion.
    /// </summary>
    public DistrictViewModel FindDistrictInCurrentMap (string districtId)
    {
        for (int i = 0; i < CurrentMapDistricts.Count; i++)
        {
            if (CurrentMapDistricts[i].Identifier.Equals (districtId))
            {
                return CurrentMapDistricts[i];
            }
        }

        return null;
    }


    /// <summary>
    /// Runs the per-turn blockade countdown for one candidate over every district in the current
    /// map.
    /// </summary>
    public void ResetForTurn (CandidateViewModel candidate)
    {
        for (int i = 0; i < CurrentMapDistricts.Count; i++)
        {
            ResetForTurn (candidate, CurrentMapDistricts[i]);
        }
    }

    /// <summary>
    /// Only districts blockaded by this candidate are touched. With BlockedCount 2 the count drops
    /// to 1 and the district stays blocked. With 1 it drops to 0 and the district is unmarked. With
    /// 0 it is not decremented below zero but is still unmarked.
    /// </summary>
    void ResetForTurn (CandidateViewModel candidate, DistrictViewModel district)
    {
        if (district.IsBlockadedBy (candidate.Identifier))
        {
            if (district.BlockedCount > 0)
            { district.BlockedCount--; }

            if (district.BlockedCount <= 0)
            { district.UnmarkAsBlocked (); }
        }
    }


    /// <summary>
    /// Counts the current-map districts for which IsBailiwick returns true for the candidate; an
    /// empty map gives 0.
    /// </summary>
    public int GetBailiwickCount (string candidateId)
    {
        int count = 0;
        for (int i = 0; i < CurrentMapDistricts.Count; i++)
        {
            if (CurrentMapDistricts[i].IsBailiwick (candidateId))
            {
                count++;
            }
        }

        return count;
    }

    /// <summary>
    /// Counts the current-map districts fully owned by the candidate, using the same scan as
    /// GetBailiwickCount.
    /// </summary>
    public int GetFullyOwnedCount (string candidateId)
    {
        int count = 0;
        for (int i = 0; i < CurrentMapDistricts.Count; i++)
        {
            if (CurrentMapDistricts[i].IsFullyOwned (candidateId))
            {
                count++;
            }
        }

        return count;
    }




    public virtual P<string> SelectedDistrictSetProperty
    { get { return _SelectedDistrictSetProperty; } }

    public virtual string SelectedDistrictSet
    {
        get { return _SelectedDistrictSetProperty.Value; }
        set { _SelectedDistrictSetProperty.Value = value; }
    }

    /// <summary>
    /// Exposes the live collection rather than a copy, so callers that add to it trigger
    /// DistrictsCollectionChanged.
    /// </summary>
    public virtual ModelCollection<DistrictViewModel> Districts
    { get { return _DistrictsProperty; } }

    public virtual ModelCollection<DistrictViewModel> CurrentMapDistricts
    { get { return _CurrentMapDistrictsProperty; } }

    public virtual CommandWithSenderAndArgument<DistrictsManagerViewModel, DistrictDataLocator> AddDistrict
    {
        get { return _AddDistrict; }
        set { _AddDistrict = value; }
    }

    public virtual CommandWithSender<DistrictsManagerViewModel> PrepareCurrentMapDistricts
    {
        get { return _PrepareCurrentMapDistricts; }
        set { _PrepareCurrentMapDistricts = value; }
    }

    public virtual CommandWithSenderAndArgument<DistrictsManagerViewModel, string> DistributePopulation
    {
        get { return _DistributePopulation; }
        set { _DistributePopulation = value; }
    }

    public virtual CommandWithSender<DistrictsManagerViewModel> Reset
    {
        get { return _Reset; }
        set { _Reset = value; }
    }

    public virtual CommandWithSenderAndArgument<DistrictsManagerViewModel, string> DistributeRelationship
    {
        get { return _DistributeRelationship; }
        set { _DistributeRelationship = value; }
    }

    public virtual CommandWithSender<DistrictsManagerViewModel> TriggerViewSignals
    {
        get { return _TriggerViewSignals; }
        set { _TriggerViewSignals = value; }
    }




    public virtual ModelCenterViewModel ParentModelCenter
    {
        get { return _ParentModelCenter; }
        set { _ParentModelCenter = value; }
    }


    /// <summary>
    /// Binds each command to the same-named controller method. As in the other managers, a
    /// controller that is not a DistrictsManagerControllerBase makes the cast null and this throws.
    /// </summary>
    protected override void WireCommands (Controller controller)
    {
        var typedController = controller as DistrictsManagerControllerBase;
        AddDistrict = new CommandWithSenderAndArgument<DistrictsManagerViewModel, DistrictDataLocator> (this, typedController.AddDistrict);
        PrepareCurrentMapDistricts = new CommandWithSender<DistrictsManagerViewModel> (this, typedController.PrepareCurrentMapDistricts);
        DistributePopulation = new CommandWithSenderAndArgument<DistrictsManagerViewModel, string> (this, typedController.DistributePopulation);
        Reset = new CommandWithSender<DistrictsManagerViewModel> (this, typedController.Reset);
        DistributeRelationship = new CommandWithSenderAndArgument<DistrictsManagerViewModel, string> (this, typedController.DistributeRelationship);
        TriggerViewSignals = new CommandWithSender<DistrictsManagerViewModel> (this, typedController.TriggerViewSignals);
    }

    /// <summary>
    /// SelectedDistrictSet is always written, while both district collections are written only on
    /// deep streams.
    /// </summary>
    public override void Write (ISerializerStream stream)
    {
        base.Write (stream);

        stream.SerializeString ("SelectedDistrictSet", SelectedDistrictSet);
        if (stream.DeepSerialize)
        { stream.SerializeArray ("Districts", Districts); }
        if (stream.DeepSerialize)
        { stream.SerializeArray ("CurrentMapDistricts", CurrentMapDistricts); }
    }

    /// <summary>
    /// On a deep read each collection is cleared and then refilled. AddRange fires the change
    /// handlers, which set ParentDistrictsManager on the restored districts.
    /// </summary>
    public override void Read (ISerializerStream stream)
    {
        base.Read (stream);

        SelectedDistrictSet = stream.DeserializeString ("SelectedDistrictSet");
        if (stream.DeepSerialize)
        { Districts.Clear (); Districts.AddRange (stream.DeserializeObjectArray<DistrictViewModel> ("Districts")); }
        if (stream.DeepSerialize)
        { CurrentMapDistricts.Clear (); CurrentMapDistricts.AddRange (stream.DeserializeObjectArray<DistrictViewModel> ("CurrentMapDistricts")); }
    }

    /// <summary>
    /// The base unbind runs first, then the two collection handlers are detached so that later
    /// changes no longer reparent districts to this manager.
    /// </summary>
    public override void Unbind ()
    {
        base.Unbind ();

        _DistrictsProperty.CollectionChanged -= DistrictsCollectionChanged;
        _CurrentMapDistrictsProperty.CollectionChanged -= CurrentMapDistrictsCollectionChanged;
    }

    protected override void FillProperties (List<ViewModelPropertyInfo> list)
    {
        base.FillProperties (list);

        list.Add (new ViewModelPropertyInfo (_SelectedDistrictSetProperty, false, false, false, false));

        // Both collections are registered with the first two flags true; the scalar
        // SelectedDistrictSet uses all false.
        list.Add (new ViewModelPropertyInfo (_DistrictsProperty, true, true, false, false));

        list.Add (new ViewModelPropertyInfo (_CurrentMapDistrictsProperty, true, true, false, false));
    }

    protected override void FillCommands (List<ViewModelCommandInfo> list)
    {
        base.FillCommands (list);

        list.Add (new ViewModelCommandInfo ("AddDistrict", AddDistrict) { ParameterType = typeof(DistrictDataLocator) });
        list.Add (new ViewModelCommandInfo ("PrepareCurrentMapDistricts", PrepareCurrentMapDistricts) { ParameterType = typeof(void) });
        list.Add (new ViewModelCommandInfo ("DistributePopulation", DistributePopulation) { ParameterType = typeof(string) });
        list.Add (new ViewModelCommandInfo ("Reset", Reset) { ParameterType = typeof(void) });
        list.Add (new ViewModelCommandInfo ("DistributeRelationship", DistributeRelationship) { ParameterType = typeof(string) });
        list.Add (new ViewModelCommandInfo ("TriggerViewSignals", TriggerViewSignals) { ParameterType = typeof(void) });
    }

    /// <summary>
    /// Only newly added districts get their parent set. Removed districts keep their
    /// ParentDistrictsManager.
    /// </summary>
    protected override void DistrictsCollectionChanged (NotifyCollectionChangedEventArgs args)
    {
        foreach (var newItem in args.NewItems.OfType<DistrictViewModel> ())
        {
            newItem.ParentDistrictsManager = this;
        }
    }

    protected override void CurrentMapDistrictsCollectionChanged (NotifyCollectionChangedEventArgs args)
    {
        foreach (var newItem in args.NewItems.OfType<DistrictViewModel> ())
        {
            newItem.ParentDistrictsManager = this;
        }
    }
}
