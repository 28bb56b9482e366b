/*
 * Holds a tally as three Int32 counts: one for each of two candidates and one for undecided. Bind
 * creates them after the base Bind. No total is stored, so counts of 40, 35 and 25 give 100 only
 * when a caller sums them.
 */
using System;

[DiagramInfo("PartyAnimals")]
public class VoteTallyViewModelBase : ViewModel
{
    public VoteTallyViewModelBase(
        VoteTallyControllerBase controller,
        bool initialize=true) : base(controller, initialize) { }

    public VoteTallyViewModelBase() { }

    public P<Int32> _Candidate1Property;
    public P<Int32> _Candidate2Property;
    public P<Int32> _UndecidedProperty;

    public override void Bind()
    {
        base.Bind();
        _Candidate1Property = new P<Int32>(this, "Candidate1");
        _Candidate2Property = new P<Int32>(this, "Candidate2");
        _UndecidedProperty = new P<Int32>(this, "Undecided");
    }
}
