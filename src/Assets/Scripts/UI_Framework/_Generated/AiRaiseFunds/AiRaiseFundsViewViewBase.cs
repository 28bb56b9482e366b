/*
 * Connects a raise-funds view to the RaiseFundsController from GameManager.Container and, unless
 * switched off, registers DoRaiseFundsExecuted as the executed callback of
 * RaiseFunds.DoRaiseFunds.
 */
using UnityEngine;
using UnityEngine.UI;

public class AiRaiseFundsViewViewBase : RaiseFundsViewBase
{
    
    /// <summary>
    /// Set false in a scene or prefab to leave DoRaiseFundsExecuted unregistered.
    /// </summary>
    [UFToggleGroup("DoRaiseFunds")]
    [HideInInspector]
    public bool _BindDoRaiseFunds = true;
    
    public override ViewModel CreateModel()
    {
        return RequestViewModel(GameManager.Container.Resolve<RaiseFundsController>());
    }
    
    public virtual void DoRaiseFundsExecuted()
    {
    }
    
    public override void Bind()
    {
        base.Bind();
        if (_BindDoRaiseFunds)
        {
            ViewBindings.BindCommandExecuted(this, RaiseFunds.DoRaiseFunds, DoRaiseFundsExecuted);
        }
    }
    
}
