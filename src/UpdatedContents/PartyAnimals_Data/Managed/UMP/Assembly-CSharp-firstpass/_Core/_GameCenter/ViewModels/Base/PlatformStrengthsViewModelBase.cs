/*
 * Groups seven DistrictIssuePlatformStrengthViewModel values, one per issue from employment to
 * religion; Bind lets the base class bind, then creates each field with this view model and a name
 * equal to the field name minus its underscore and Property suffix, e.g. "LawOrder".
 */
using System;

[DiagramInfo("PartyAnimals")]
public class PlatformStrengthsViewModelBase : ViewModel
{
    public PlatformStrengthsViewModelBase(
        PlatformStrengthsControllerBase controller,
        bool initialize=true) : base(controller, initialize) { }

    public PlatformStrengthsViewModelBase() { }

    public P<DistrictIssuePlatformStrengthViewModel> _EmploymentProperty;
    public P<DistrictIssuePlatformStrengthViewModel> _EnvironmentProperty;
    public P<DistrictIssuePlatformStrengthViewModel> _LawOrderProperty;
    public P<DistrictIssuePlatformStrengthViewModel> _PublicWorksProperty;
    public P<DistrictIssuePlatformStrengthViewModel> _EducationProperty;
    public P<DistrictIssuePlatformStrengthViewModel> _HealthProperty;
    public P<DistrictIssuePlatformStrengthViewModel> _ReligionProperty;

    /// <summary>
    /// All seven fields stay null until this runs, so reading them earlier throws a
    /// NullReferenceException.
    /// </summary>
    public override void Bind()
    {
        base.Bind();
        _EmploymentProperty = new P<DistrictIssuePlatformStrengthViewModel>(this, "Employment");
        _EnvironmentProperty = new P<DistrictIssuePlatformStrengthViewModel>(this, "Environment");
        _LawOrderProperty = new P<DistrictIssuePlatformStrengthViewModel>(this, "LawOrder");
        _PublicWorksProperty = new P<DistrictIssuePlatformStrengthViewModel>(this, "PublicWorks");
        _EducationProperty = new P<DistrictIssuePlatformStrengthViewModel>(this, "Education");
        _HealthProperty = new P<DistrictIssuePlatformStrengthViewModel>(this, "Health");
        _ReligionProperty = new P<DistrictIssuePlatformStrengthViewModel>(this, "Religion");
    }
}
