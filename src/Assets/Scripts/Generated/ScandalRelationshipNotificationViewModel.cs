/*
 * Records one relationship entry of a scandal notice: a patron identifier, the previous value and
 * the penalty. Bind creates these fields after the base Bind runs.
 */
using System;

[DiagramInfo("PartyAnimals")]
public class ScandalRelationshipNotificationViewModelBase : ViewModel
{
    public ScandalRelationshipNotificationViewModelBase(
        ScandalRelationshipNotificationControllerBase controller,
        bool initialize=true) : base(controller, initialize) { }

    public ScandalRelationshipNotificationViewModelBase() { }

    public P<String> _PatronIdentifierProperty;
    public P<Int32> _PreviousValueProperty;
    /// <summary>
    /// Kept apart from PreviousValue; nothing here subtracts one from the other.
    /// </summary>
    public P<Int32> _PenaltyProperty;

    public override void Bind()
    {
        base.Bind();
        _PatronIdentifierProperty = new P<String>(this, "PatronIdentifier");
        _PreviousValueProperty = new P<Int32>(this, "PreviousValue");
        _PenaltyProperty = new P<Int32>(this, "Penalty");
    }
}
