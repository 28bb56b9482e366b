/*
 * Connects a bribe view to the BribeController from GameManager.Container and, unless switched
 * off, registers DoBribeExecuted as the executed callback of Bribe.DoBribe.
 */
using UnityEngine;
using UnityEngine.UI;

public class AiBribeViewViewBase : BribeViewBase
{
    
    /// <summary>
    /// Set false in a scene or prefab to skip that registration.
    /// </summary>
    [UFToggleGroup("DoBribe")]
    [HideInInspector]
    public bool _BindDoBribe = true;
    
    public override ViewModel CreateModel()
    {
        return RequestViewModel(GameManager.Container.Resolve<BribeController>());
    }
    
    public virtual void DoBribeExecuted()
    {
    }
    
    public override void Bind()
    {
        base.Bind();
        if (_BindDoBribe)
        {
            ViewBindings.BindCommandExecuted(this, Bribe.DoBribe, DoBribeExecuted);
        }
    }
    
}
