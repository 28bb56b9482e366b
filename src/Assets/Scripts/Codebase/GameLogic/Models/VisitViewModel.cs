// ReSharper disable once CheckNamespace

using System.Collections.Generic;

/// <summary>
/// Base (abstract) representation of a VisitViewModelBase; distinct from ...Controller in that it is the
/// State class.  ViewModels, are referenced by their corresponding controllers to describe their current state.
/// ViewModels recursively contain other ViewModel references to form a graph that describes every detail 
/// of a VisitViewModelBase instance within the context of a game.
/// </summary>
public class VisitViewModel : VisitViewModelBase {

    #region constructors

    public VisitViewModel(VisitControllerBase controller, bool initialize = true)
        : base(controller, initialize) {
    }

    public VisitViewModel() {
    }

    #endregion

    #region properties

    public virtual P<string> CandidateIdProperty {
        get {
            return _CandidateIdProperty;
        }
    }

    /// <summary>
    /// Together with Count, this is the only state this model persists.
    /// </summary>
    public virtual string CandidateId {
        get {
            return _CandidateIdProperty.Value;
        }
        set {
            _CandidateIdProperty.Value = value;
        }
    }

    public virtual P<int> CountProperty {
        get {
            return _CountProperty;
        }
    }

    public virtual int Count {
        get {
            return _CountProperty.Value;
        }
        set {
            _CountProperty.Value = value;
        }
    }

    /// <summary>
    /// Not serialized; the owner sets it from outside.
    /// </summary>
    public virtual DistrictViewModel ParentDistrict {
        get {
            return _ParentDistrict;
        }
        set {
            _ParentDistrict = value;
        }
    }
    private DistrictViewModel _ParentDistrict;

    #endregion

    #region internals

    /// <summary>
    /// This model has no commands, so there is nothing to wire.
    /// </summary>
    protected override void WireCommands(Controller controller) {
    }

    #endregion

    #region Persistence

    /// <summary>
    /// Keys must match the ones Read uses. There is no DeepSerialize branch because the model holds
    /// no child collections.
    /// </summary>
    public override void Write(ISerializerStream stream) {
        base.Write(stream);
        stream.SerializeString("CandidateId", CandidateId);
        stream.SerializeInt("Count", Count);
    }

    public override void Read(ISerializerStream stream) {
        base.Read(stream);
        CandidateId = stream.DeserializeString("CandidateId");
        Count = stream.DeserializeInt("Count");
    }

    #endregion

    public override void Unbind() {
        base.Unbind();
    }

    protected override void FillProperties(List<ViewModelPropertyInfo> list) {
        base.FillProperties(list);
        list.Add(new ViewModelPropertyInfo(_CandidateIdProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_CountProperty, false, false, false, false));
    }

    protected override void FillCommands(List<ViewModelCommandInfo> list) {
        base.FillCommands(list);
    }
}
