/*
 * Holds two whole-number values, Candidate1 and Candidate2, which Bind creates as named properties
 * and which are null until then.
 */
using System;

[DiagramInfo("PartyAnimals")]
public class DistrictIssuePlatformStrengthViewModelBase : ViewModel
{
    public DistrictIssuePlatformStrengthViewModelBase(
        DistrictIssuePlatformStrengthControllerBase controller,
        bool initialize=true) : base(controller, initialize) { }

    public DistrictIssuePlatformStrengthViewModelBase() { }

    public P<int> _Candidate1Property;
    public P<int> _Candidate2Property;

    public override void Bind()
    {
        base.Bind();
        // Each name matches its field without the underscore and the Property suffix.
        _Candidate1Property = new P<int>(this, "Candidate1");
        _Candidate2Property = new P<int>(this, "Candidate2");
    }
}
