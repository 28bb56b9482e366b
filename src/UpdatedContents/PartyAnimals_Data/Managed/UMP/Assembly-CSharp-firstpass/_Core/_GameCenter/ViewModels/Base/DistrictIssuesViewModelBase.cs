/*
 * Holds one whole-number value per issue, seven in all: employment, environment, law and order,
 * public works, education, health and religion. Bind creates each one as a named property after
 * the base binding, and the fields are null before that. There are no collections or commands.
 */
using System;

[DiagramInfo("PartyAnimals")]
public class DistrictIssuesViewModelBase : ViewModel
{
    public DistrictIssuesViewModelBase(
        DistrictIssuesControllerBase controller,
        bool initialize=true) : base(controller, initialize) { }

    public DistrictIssuesViewModelBase() { }

    public P<int> _EmploymentProperty;
    public P<int> _EnvironmentProperty;
    public P<int> _LawOrderProperty;
    public P<int> _PublicWorksProperty;
    public P<int> _EducationProperty;
    public P<int> _HealthProperty;
    public P<int> _ReligionProperty;

    public override void Bind()
    {
        base.Bind();
        // Each name string is its field name without the underscore and the Property suffix.
        _EmploymentProperty = new P<int>(this, "Employment");
        _EnvironmentProperty = new P<int>(this, "Environment");
        _LawOrderProperty = new P<int>(this, "LawOrder");
        _PublicWorksProperty = new P<int>(this, "PublicWorks");
        _EducationProperty = new P<int>(this, "Education");
        _HealthProperty = new P<int>(this, "Health");
        _ReligionProperty = new P<int>(this, "Religion");
    }
}
