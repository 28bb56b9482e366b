/*
 * Holds a candidate id and a collection of Int32 day numbers. Bind runs the base Bind first and
 * then creates both fields; the two constructors only forward to ViewModel.
 */
using System;

[DiagramInfo("PartyAnimals")]
public class CandidateProcessedEventViewModelBase : ViewModel
{
    public CandidateProcessedEventViewModelBase(
        CandidateProcessedEventControllerBase controller,
        bool initialize=true) : base(controller, initialize) { }

    public CandidateProcessedEventViewModelBase() { }

    public P<String> _CandidateIdProperty;
    public ModelCollection<Int32> _DayNumbersProperty;

    public override void Bind()
    {
        base.Bind();
        _CandidateIdProperty = new P<String>(this, "CandidateId");
        _DayNumbersProperty = new ModelCollection<Int32>(this, "DayNumbers");
    }
}
