/*
 * Connects a splash view to CandidatesManagerController from GameManager.Container and, when
 * _BindInitializeCandidates is set, registers InitializeCandidatesExecuted as the executed
 * callback of the CandidatesManager.InitializeCandidates command.
 */
using UnityEngine;
using UnityEngine.UI;

public class CandidatesSplashViewViewBase : CandidatesManagerViewBase
{
    
    [UFToggleGroup("InitializeCandidates")]
    [HideInInspector]
    public bool _BindInitializeCandidates = true;
    
    public override ViewModel CreateModel()
    {
        return RequestViewModel(GameManager.Container.Resolve<CandidatesManagerController>());
    }
    
    /// <summary>
    /// Empty hook; a subclass overrides it to react to that command.
    /// </summary>
    public virtual void InitializeCandidatesExecuted()
    {
    }
    
    public override void Bind()
    {
        base.Bind();
        if (_BindInitializeCandidates)
        {
            ViewBindings.BindCommandExecuted(this, CandidatesManager.InitializeCandidates, InitializeCandidatesExecuted);
        }
    }
    
}
