/*
 * Report view on ReportController's model. After base.Bind, it hooks the DoReport and SetDistrict
 * commands to empty virtual handlers, each gated by its own flag.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using UnityEngine;
using Random = UnityEngine.Random;

public class ReportViewViewBase : ReportViewBase {
    [UFToggleGroup("DoReport")]
    [HideInInspector]
    public bool _BindDoReport = true;
    /// <summary>
    /// Independent of _BindDoReport, so either command binding can be turned off alone.
    /// </summary>
    [UFToggleGroup("SetDistrict")]
    [HideInInspector]
    public bool _BindSetDistrict = true;

    public ReportViewViewBase () {
    }

    public override ViewModel CreateModel () {
        return RequestViewModel (GameManager.Container.Resolve< ReportController > ());
    }

    public virtual void DoReportExecuted () {}

    /// <summary>
    /// Runs after SetDistrict executes; empty unless a subclass overrides it.
    /// </summary>
    public virtual void SetDistrictExecuted () {}

    public override void Bind () {
        base.Bind ();
        if (_BindDoReport) {
            ViewBindings.BindCommandExecuted(this, Report.DoReport, DoReportExecuted);
        }
        if (_BindSetDistrict) {
            ViewBindings.BindCommandExecuted(this, Report.SetDistrict, SetDistrictExecuted);
        }
    }
}
