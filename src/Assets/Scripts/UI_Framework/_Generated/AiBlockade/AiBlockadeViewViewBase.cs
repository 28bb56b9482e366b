/*
 * Connects a blockade view to the BlockadeController from GameManager.Container and, unless
 * switched off, registers DoBlockadeExecuted as the executed callback of the Blockade.DoBlockade
 * command.
 */
using UnityEngine;
using UnityEngine.UI;

public class AiBlockadeViewViewBase : BlockadeViewBase
{
    
    [UFToggleGroup("DoBlockade")]
    [HideInInspector]
    public bool _BindDoBlockade = true;
    
    public override ViewModel CreateModel()
    {
        return RequestViewModel(GameManager.Container.Resolve<BlockadeController>());
    }
    
    /// <summary>
    /// Empty by default; a subclass overrides it to react to the command.
    /// </summary>
    public virtual void DoBlockadeExecuted()
    {
    }
    
    public override void Bind()
    {
        base.Bind();
        if (_BindDoBlockade)
        {
            ViewBindings.BindCommandExecuted(this, Blockade.DoBlockade, DoBlockadeExecuted);
        }
    }
    
}
