
/// <summary>
/// Connects a reputation view to a ReputationViewModel obtained through a ReputationController from
/// the game container. InitializeViewModel copies the candidate id, current and previous values,
/// view signal and previous capture value as plain values. The Execute methods send increase and
/// decrease commands, each in a normal and a silent form taking an int amount.
/// CheckForNotifications is sent with no argument.
/// </summary>
[DiagramInfo("PartyAnimals")]
public abstract class ReputationViewBase : ViewBase
{
    #region View Model Properties

    [UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector]
    public string _CandidateId;

    [UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector]
    public int _Value;

    [UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector]
    public int _PreviousValue;

    [UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector]
    public int _ViewSignal;

    [UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector]
    public int _PreviousCaptureValue;

    #endregion

    public override System.Type ViewModelType
    {
        get { return typeof(ReputationViewModel); }
    }

    public ReputationViewModel Reputation
    {
        get { return (ReputationViewModel)ViewModelObject; }
        set { ViewModelObject = value; }
    }

    public override ViewModel CreateModel()
    {
        return this.RequestViewModel(GameManager.Container.Resolve<ReputationController>());
    }

    protected override void InitializeViewModel(ViewModel viewModel)
    {
        ReputationViewModel reputation = (ReputationViewModel)viewModel;
        reputation.CandidateId = this._CandidateId;
        // Value, PreviousValue and PreviousCaptureValue are copied independently, with no
        // consistency check between them.
        reputation.Value = this._Value;
        reputation.PreviousValue = this._PreviousValue;
        reputation.ViewSignal = this._ViewSignal;
        reputation.PreviousCaptureValue = this._PreviousCaptureValue;
    }

    /// <summary>
    /// The amount goes to the command unchanged; a negative amount is not rejected here.
    /// </summary>
    public virtual void ExecuteIncrease(int arg)
    {
        this.ExecuteCommand(Reputation.Increase, arg);
    }

    public virtual void ExecuteDecrease(int arg)
    {
        this.ExecuteCommand(Reputation.Decrease, arg);
    }

    /// <summary>
    /// Uses a separate command from ExecuteIncrease with the same int argument; the difference lies
    /// in the model's commands.
    /// </summary>
    public virtual void ExecuteIncreaseSilently(int arg)
    {
        this.ExecuteCommand(Reputation.IncreaseSilently, arg);
    }

    public virtual void ExecuteDecreaseSilently(int arg)
    {
        this.ExecuteCommand(Reputation.DecreaseSilently, arg);
    }

    public virtual void ExecuteCheckForNotifications()
    {
        this.ExecuteCommand(Reputation.CheckForNotifications);
    }
}
