/*
 * Connects an action notification view to the ActionNotificationController resolved from
 * GameManager.Container, adding no bindings of its own beyond base.Bind.
 */
using UnityEngine;
using UnityEngine.UI;

public class ActionNotificationViewViewBase : ActionNotificationViewBase
{
    
    
    public override ViewModel CreateModel()
    {
        return RequestViewModel(GameManager.Container.Resolve<ActionNotificationController>());
    }
    
    public override void Bind()
    {
        base.Bind();
    }
    
}
