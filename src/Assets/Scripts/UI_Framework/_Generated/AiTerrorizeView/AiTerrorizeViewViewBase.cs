/*
 * Connects a terrorize view to the TerrorizeController from GameManager.Container and, unless
 * switched off, registers DoTerrorizeExecuted as the executed callback of Terrorize.DoTerrorize.
 */
using UnityEngine;
using UnityEngine.UI;

public class AiTerrorizeViewViewBase : TerrorizeViewBase
{
    
    /// <summary>
    /// Set false in a scene or prefab to leave DoTerrorizeExecuted unregistered.
    /// </summary>
    [UFToggleGroup("DoTerrorize")]
    [HideInInspector]
    public bool _BindDoTerrorize = true;
    
    public override ViewModel CreateModel()
    {
        return RequestViewModel(GameManager.Container.Resolve<TerrorizeController>());
    }
    
    public virtual void DoTerrorizeExecuted()
    {
    }
    
    public override void Bind()
    {
        base.Bind();
        if (_BindDoTerrorize)
        {
            ViewBindings.BindCommandExecuted(this, Terrorize.DoTerrorize, DoTerrorizeExecuted);
        }
    }
    
}
