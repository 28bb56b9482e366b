/*
 * Connects a command-points view to CandidatesManagerController from GameManager.Container and,
 * unless switched off, binds CandidatesManager._CurrentCandidateProperty to
 * CurrentCandidateChanged, which receives the CandidateViewModel value.
 */
using UnityEngine;
using UnityEngine.UI;

public class CommandPointsViewViewBase : CandidatesManagerViewBase
{
    
    [UFToggleGroup("CurrentCandidate")]
    [HideInInspector]
    public bool _BindCurrentCandidate = true;
    
    public override ViewModel CreateModel()
    {
        return RequestViewModel(GameManager.Container.Resolve<CandidatesManagerController>());
    }
    
    /// <summary>
    /// Empty by default; a subclass overrides it to show the given candidate's data.
    /// </summary>
    public virtual void CurrentCandidateChanged(CandidateViewModel value)
    {
    }
    
    public override void Bind()
    {
        base.Bind();
        if (_BindCurrentCandidate)
        {
            ViewBindings.BindProperty(this, CandidatesManager._CurrentCandidateProperty, CurrentCandidateChanged, true);
        }
    }
    
}
