/*
 * Connects a move view to the MoveController from GameManager.Container and, unless switched off,
 * registers DoMoveExecuted as the executed callback of Move.DoMove.
 */
using UnityEngine;
using UnityEngine.UI;

public class AiMoveViewViewBase : MoveViewBase
{
    
    [UFToggleGroup("DoMove")]
    [HideInInspector]
    public bool _BindDoMove = true;
    
    public override ViewModel CreateModel()
    {
        return RequestViewModel(GameManager.Container.Resolve<MoveController>());
    }
    
    /// <summary>
    /// Empty by default; a subclass overrides it to react to the command.
    /// </summary>
    public virtual void DoMoveExecuted()
    {
    }
    
    public override void Bind()
    {
        base.Bind();
        if (_BindDoMove)
        {
            ViewBindings.BindCommandExecuted(this, Move.DoMove, DoMoveExecuted);
        }
    }
    
}
