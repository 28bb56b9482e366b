/*
 * Describes one decay item: the DistrictViewModel it applies to, an Int32 decay amount and the
 * candidate id. Bind creates each field after the base Bind runs.
 */
using System;

[DiagramInfo("PartyAnimals")]
public class ReputationDecayViewModelBase : ViewModel
{
    public ReputationDecayViewModelBase(
        ReputationDecayControllerBase controller,
        bool initialize=true) : base(controller, initialize) { }

    public ReputationDecayViewModelBase() { }

    /// <summary>
    /// Holds the district view model itself rather than a String district id.
    /// </summary>
    public P<DistrictViewModel> _DistrictProperty;
    public P<Int32> _DecayAmountProperty;
    public P<String> _CandidateIdProperty;

    public override void Bind()
    {
        base.Bind();
        _DistrictProperty = new P<DistrictViewModel>(this, "District");
        _DecayAmountProperty = new P<Int32>(this, "DecayAmount");
        _CandidateIdProperty = new P<String>(this, "CandidateId");
    }
}
