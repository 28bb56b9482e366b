/*
 * Report view backed by ReportController that, unless _BindDoReport is false, hooks the
 * Report.DoReport command to the overridable DoReportExecuted.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using UnityEngine;
using Random = UnityEngine.Random;

public class AiReportViewViewBase : ReportViewBase {
    [UFToggleGroup("DoReport")]
    [HideInInspector]
    public bool _BindDoReport = true;

    public AiReportViewViewBase () {
    }

    public override ViewModel CreateModel () {
        return RequestViewModel (GameManager.Container.Resolve< ReportController > ());
    }

    /// <summary>
    /// Does nothing by default; override it to act once DoReport has executed.
    /// </summary>
    public virtual void DoReportExecuted () {}

    public override void Bind () {
        base.Bind ();
        if (_BindDoReport) {
            ViewBindings.BindCommandExecuted(this, Report.DoReport, DoReportExecuted);
        }
    }
}
