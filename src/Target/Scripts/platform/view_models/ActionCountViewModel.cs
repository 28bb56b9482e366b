using System.Collections.Generic;

/**
 * <summary>The ViewModel for ActionCount that extends the automatically
 * generated ActionCountViewModelBase. All of your application-level logic
 * for your ActionCount's View-side MVC goes here.</summary>
 * 
 * <remarks>There are two expected ways to construct an ActionCountViewModel.
 * Most commonly, you may wish to instantiate it when configuring each ActionCountView's
 * MVC triad, typically (but not exclusively) as part of ActionCountMediator.OnRegister(),
 * or you may define the ViewModel in the scene, binding it to the View via 
 * ActionCountView.SetViewModel()</remarks>
 */
public class ActionCountViewModel : ActionCountViewModelBase
{
    #region Constructors
    /// Constructor that takes a controller and optional initialization parameter.
    public ActionCountViewModel(ActionCountControllerBase controller, bool initialize = true) : base(controller, initialize) {}

    /// Empty constructor
    public ActionCountViewModel() {}
    #endregion

    #region Properties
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

    /// <summary>
    /// ParentDistrict is a plain field, not a P&lt;&gt; property. It is neither serialized nor
    /// listed in FillProperties, so it must be reassigned after Read.
    /// </summary>
    private DistrictViewModel _ParentDistrict;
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

    #region Functions
    /// Wire up functions previously bound in the controller
    protected override void WireCommands(Controller controller){}
    #endregion

    #region Serialization
    /// <summary>
    /// The keys and order must match Read. The base class is handled first in both methods.
    /// </summary>
    public override void Write(ISerializerStream stream)
    {
        base.Write(stream);

        stream.SerializeString("CandidateId", this.CandidateId);
        stream.SerializeInt("Value", this.Value);
    }

    public override void Read(ISerializerStream stream)
    {
        base.Read(stream);

        this.CandidateId = stream.DeserializeString("CandidateId");
        this.Value = stream.DeserializeInt("Value");
    }
    #endregion

    #region Disposal
    /// <summary>
    /// Adds nothing beyond the base unbinding.
    /// </summary>
    public override void Unbind()
    {
        base.Unbind();
    }
    #endregion

    #region Initialization
    protected override void FillProperties(List<ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);

        // Only these two properties are registered; ParentDistrict is left out.
        list.Add(new ViewModelPropertyInfo(_CandidateIdProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_ValueProperty, false, false, false, false));
    }

    protected override void FillCommands(List<ViewModelCommandInfo> list)
    {
        base.FillCommands(list);
    }
    #endregion
}
