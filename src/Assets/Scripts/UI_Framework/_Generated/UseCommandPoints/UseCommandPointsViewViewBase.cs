/*
 * Connects a UseCommandPoints view to UseCommandPointsController from GameManager.Container and,
 * unless switched off, registers DoUseCommandPointsExecuted as the executed callback of
 * UseCommandPoints.DoUseCommandPoints.
 */
using UnityEngine;
using UnityEngine.UI;

public class UseCommandPointsViewViewBase : UseCommandPointsViewBase
{
    
    [UFToggleGroup("DoUseCommandPoints")]
    [HideInInspector]
    public bool _BindDoUseCommandPoints = true;
    
    public override ViewModel CreateModel()
    {
        return RequestViewModel(GameManager.Container.Resolve<UseCommandPointsController>());
    }
    
    /// <summary>
    /// Empty by default; a subclass overrides it to react to that command.
    /// </summary>
    public virtual void DoUseCommandPointsExecuted()
    {
    }
    
    public override void Bind()
    {
        base.Bind();
        if (_BindDoUseCommandPoints)
        {
            ViewBindings.BindCommandExecuted(this, UseCommandPoints.DoUseCommandPoints, DoUseCommandPointsExecuted);
        }
    }
    
}
