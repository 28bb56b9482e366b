/*
 * Connects a candidates-manager view to CandidatesManagerController from GameManager.Container and
 * registers one empty, overridable callback for each of three commands: SwitchTurn,
 * InitializeCandidates and InitialSwitchTurn. Each registration has its own serialized flag, so a
 * scene or prefab can disable any of them alone.
 */
using UnityEngine;
using UnityEngine.UI;

public class AiHandlerViewViewBase : CandidatesManagerViewBase
{
    
    [UFToggleGroup("SwitchTurn")]
    [HideInInspector]
    public bool _BindSwitchTurn = true;
    [UFToggleGroup("InitializeCandidates")]
    [HideInInspector]
    public bool _BindInitializeCandidates = true;
    [UFToggleGroup("InitialSwitchTurn")]
    [HideInInspector]
    public bool _BindInitialSwitchTurn = true;
    
    public override ViewModel CreateModel()
    {
        return RequestViewModel(GameManager.Container.Resolve<CandidatesManagerController>());
    }
    
    public virtual void SwitchTurnExecuted()
    {
    }
    
    public virtual void InitializeCandidatesExecuted()
    {
    }
    
    public virtual void InitialSwitchTurnExecuted()
    {
    }
    
    /// <summary>
    /// base.Bind runs first, then the three registrations in declaration order; a flag left false
    /// skips only its own command and leaves the other two bound.
    /// </summary>
    public override void Bind()
    {
        base.Bind();
        if (_BindSwitchTurn)
        {
            ViewBindings.BindCommandExecuted(this, CandidatesManager.SwitchTurn, SwitchTurnExecuted);
        }
        if (_BindInitializeCandidates)
        {
            ViewBindings.BindCommandExecuted(this, CandidatesManager.InitializeCandidates, InitializeCandidatesExecuted);
        }
        if (_BindInitialSwitchTurn)
        {
            ViewBindings.BindCommandExecuted(this, CandidatesManager.InitialSwitchTurn, InitialSwitchTurnExecuted);
        }
    }
    
}
