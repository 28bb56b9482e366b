/*
 * Keeps a candidate's scandal counters for a district: TokenCount, UncheckedCount and a display
 * total equal to their sum. Commit adds one unchecked scandal. Reopen moves every token into the
 * unchecked count, so the total from ComputeDisplayCount is the same before and after Reopen.
 * WireCommands binds four parameterless commands to a ScandalControllerBase. Write and Read
 * persist the counters, State, Index and SetupFinalized, but neither DisplayCount nor
 * ParentDistrict.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

// @Start(header)
// @End

public class ScandalViewModel : ScandalViewModelBase
{
    // @Start(members)
    private DistrictViewModel _ParentDistrict;
    // @End

    public ScandalViewModel(ScandalControllerBase controller, bool initialize = true)
        : base(controller, initialize)
    {
        // @Start(constructor)
        // @End
    }

    public ScandalViewModel()
    {
        // @Start(paramLessConstructor)
        // @End
    }

    #region Functions

    /// <summary>
    /// Adds one to UncheckedCount only; TokenCount is unchanged, so the displayed total rises by
    /// one.
    /// </summary>
    public void Commit()
    {
        UncheckedCount++;
    }

    /// <summary>
    /// Order matters: the tokens are added to UncheckedCount before TokenCount is zeroed. With
    /// TokenCount 3 and UncheckedCount 2 the result is UncheckedCount 5 and TokenCount 0, and
    /// ComputeDisplayCount returns 5 both before and after.
    /// </summary>
    public void Reopen()
    {
        UncheckedCount += TokenCount;
        TokenCount = 0;
    }

    /// <summary>
    /// Derives the total from the two serialized counters rather than reading DisplayCount: with
    /// TokenCount 4 and UncheckedCount 1 it returns 5.
    /// </summary>
    public override int ComputeDisplayCount()
    {
        return TokenCount + UncheckedCount;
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

    public virtual P<int> TokenCountProperty
    {
        get { return _TokenCountProperty; }
    }

    public virtual int TokenCount
    {
        get { return _TokenCountProperty.Value; }
        set { _TokenCountProperty.Value = value; }
    }

    public virtual P<string> StateProperty
    {
        get { return _StateProperty; }
    }

    /// <summary>
    /// State is stored as a plain string; nothing in this class checks or restricts its values.
    /// </summary>
    public virtual string State
    {
        get { return _StateProperty.Value; }
        set { _StateProperty.Value = value; }
    }

    public virtual P<int> IndexProperty
    {
        get { return _IndexProperty; }
    }

    public virtual int Index
    {
        get { return _IndexProperty.Value; }
        set { _IndexProperty.Value = value; }
    }

    public virtual P<int> UncheckedCountProperty
    {
        get { return _UncheckedCountProperty; }
    }

    public virtual int UncheckedCount
    {
        get { return _UncheckedCountProperty.Value; }
        set { _UncheckedCountProperty.Value = value; }
    }

    public virtual P<bool> SetupFinalizedProperty
    {
        get { return _SetupFinalizedProperty; }
    }

    public virtual bool SetupFinalized
    {
        get { return _SetupFinalizedProperty.Value; }
        set { _SetupFinalizedProperty.Value = value; }
    }

    public virtual P<int> DisplayCountProperty
    {
        get { return _DisplayCountProperty; }
    }

    public virtual int DisplayCount
    {
        get { return _DisplayCountProperty.Value; }
        set { _DisplayCountProperty.Value = value; }
    }

    public virtual CommandWithSender<ScandalViewModel> CommitScandalWithChance
    {
        get { return _CommitScandalWithChance; }
        set { _CommitScandalWithChance = value; }
    }

    public virtual CommandWithSender<ScandalViewModel> CommitScandal
    {
        get { return _CommitScandal; }
        set { _CommitScandal = value; }
    }

    public virtual CommandWithSender<ScandalViewModel> ProcessUnchecked
    {
        get { return _ProcessUnchecked; }
        set { _ProcessUnchecked = value; }
    }

    public virtual CommandWithSender<ScandalViewModel> Reset
    {
        get { return _Reset; }
        set { _Reset = value; }
    }

    /// <summary>
    /// Back-reference to the owning district. Write and Read leave it out, so it has to be set
    /// again after deserialization.
    /// </summary>
    public virtual DistrictViewModel ParentDistrict
    {
        get { return _ParentDistrict; }
        set
        {
            _ParentDistrict = value;
        }
    }

    /// <summary>
    /// Casts the controller with as, so a controller of another type yields null and the first
    /// command wiring throws. Each command pairs this view model, as sender, with the controller
    /// method of the same name.
    /// </summary>
    protected override void WireCommands(Controller controller)
    {
        var ctrl = controller as ScandalControllerBase;

        CommitScandalWithChance = new CommandWithSender<ScandalViewModel>(this, ctrl.CommitScandalWithChance);
        CommitScandal = new CommandWithSender<ScandalViewModel>(this, ctrl.CommitScandal);
        ProcessUnchecked = new CommandWithSender<ScandalViewModel>(this, ctrl.ProcessUnchecked);
        Reset = new CommandWithSender<ScandalViewModel>(this, ctrl.Reset);
    }

    public override void Write(ISerializerStream stream)
    {
        base.Write(stream);
        stream.SerializeString("CandidateId", CandidateId);
        stream.SerializeInt("TokenCount", TokenCount);
        stream.SerializeString("State", State);
        stream.SerializeInt("Index", Index);
        stream.SerializeInt("UncheckedCount", UncheckedCount);
        stream.SerializeBool("SetupFinalized", SetupFinalized);
    }

    /// <summary>
    /// Uses the same keys and order as Write. DisplayCount is not read back; ComputeDisplayCount
    /// gives the total from the restored counters.
    /// </summary>
    public override void Read(ISerializerStream stream)
    {
        base.Read(stream);
        CandidateId = stream.DeserializeString("CandidateId");
        TokenCount = stream.DeserializeInt("TokenCount");
        State = stream.DeserializeString("State");
        Index = stream.DeserializeInt("Index");
        UncheckedCount = stream.DeserializeInt("UncheckedCount");
        SetupFinalized = stream.DeserializeBool("SetupFinalized");
    }

    public override void Unbind()
    {
        base.Unbind();

        // @Start(unbind)
        // @End
    }

    /// <summary>
    /// DisplayCountProperty is the only entry here with its last flag set to true; the other six
    /// pass false for all four flags.
    /// </summary>
    protected override void FillProperties(List<ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
        list.Add(new ViewModelPropertyInfo(_CandidateIdProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_TokenCountProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_StateProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_IndexProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_UncheckedCountProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_SetupFinalizedProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_DisplayCountProperty, false, false, false, true));

        // @Start(props)
        // @End
    }

    /// <summary>
    /// All four commands take no argument, so each is listed with typeof(void) as its parameter
    /// type.
    /// </summary>
    protected override void FillCommands(List<ViewModelCommandInfo> list)
    {
        base.FillCommands(list);
        list.Add(new ViewModelCommandInfo("CommitScandalWithChance", CommitScandalWithChance) { ParameterType = typeof(void) });
        list.Add(new ViewModelCommandInfo("CommitScandal", CommitScandal) { ParameterType = typeof(void) });
        list.Add(new ViewModelCommandInfo("ProcessUnchecked", ProcessUnchecked) { ParameterType = typeof(void) });
        list.Add(new ViewModelCommandInfo("Reset", Reset) { ParameterType = typeof(void) });

        // @Start(commands)
        // @End
    }
}
