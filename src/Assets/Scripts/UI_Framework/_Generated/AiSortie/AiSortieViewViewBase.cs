/*
 * Connects a sortie view to the SortieController from GameManager.Container and, unless switched
 * off, registers DoSortieExecuted as the executed callback of Sortie.DoSortie.
 */
using UnityEngine;
using UnityEngine.UI;

public class AiSortieViewViewBase : SortieViewBase
{
    
    [UFToggleGroup("DoSortie")]
    [HideInInspector]
    public bool _BindDoSortie = true;
    
    public override ViewModel CreateModel()
    {
        return RequestViewModel(GameManager.Container.Resolve<SortieController>());
    }
    
    /// <summary>
    /// Empty by default; a subclass overrides it to react to the command.
    /// </summary>
    public virtual void DoSortieExecuted()
    {
    }
    
    public override void Bind()
    {
        base.Bind();
        if (_BindDoSortie)
        {
            ViewBindings.BindCommandExecuted(this, Sortie.DoSortie, DoSortieExecuted);
        }
    }
    
}
