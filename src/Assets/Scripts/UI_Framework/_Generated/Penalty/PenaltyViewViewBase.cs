/*
 * Connects a penalty view to PenaltyController from GameManager.Container and, unless switched
 * off, registers DismissExecuted as the executed callback of Penalty.Dismiss.
 */
using UnityEngine;
using UnityEngine.UI;

public class PenaltyViewViewBase : PenaltyViewBase
{
    
    [UFToggleGroup("Dismiss")]
    [HideInInspector]
    public bool _BindDismiss = true;
    
    public override ViewModel CreateModel()
    {
        return RequestViewModel(GameManager.Container.Resolve<PenaltyController>());
    }
    
    /// <summary>
    /// Empty hook; a subclass overrides it to react to the Dismiss command.
    /// </summary>
    public virtual void DismissExecuted()
    {
    }
    
    public override void Bind()
    {
        base.Bind();
        if (_BindDismiss)
        {
            ViewBindings.BindCommandExecuted(this, Penalty.Dismiss, DismissExecuted);
        }
    }
    
}
