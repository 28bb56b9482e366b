/*
 * Tracks one candidate's funds as a String id and three Int32 values: a limit, an available amount
 * and a reputation update signal. It also declares three commands typed on the derived
 * FundsViewModel. Bind runs the base Bind and then creates the four fields.
 */
using System;

[DiagramInfo("PartyAnimals")]
public class FundsViewModelBase : ViewModel
{
    public FundsViewModelBase(
        FundsControllerBase controller,
        bool initialize=true) : base(controller, initialize) { }

    public FundsViewModelBase() { }

    public P<String> _CandidateIdProperty;
    public P<Int32> _LimitProperty;
    public P<Int32> _AvailableProperty;
    public P<Int32> _ReputationUpdateSignalProperty;

    public override void Bind()
    {
        base.Bind();
        _CandidateIdProperty = new P<String>(this, "CandidateId");
        _LimitProperty = new P<Int32>(this, "Limit");
        _AvailableProperty = new P<Int32>(this, "Available");
        _ReputationUpdateSignalProperty = new P<Int32>(this, "ReputationUpdateSignal");
    }

    /// <summary>
    /// _Use carries an Int32 argument; the two refill commands carry only their sender.
    /// </summary>
    protected CommandWithSenderAndArgument<FundsViewModel, Int32> _Use;
    protected CommandWithSender<FundsViewModel> _Refill;
    protected CommandWithSender<FundsViewModel> _RefillBasedFromReputation;
}
