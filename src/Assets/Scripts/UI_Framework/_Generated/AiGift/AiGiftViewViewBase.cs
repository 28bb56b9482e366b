/*
 * Connects a gift view to the GiftController from GameManager.Container and, unless switched off,
 * registers DoGiftExecuted as the executed callback of Gift.DoGift.
 */
using UnityEngine;
using UnityEngine.UI;

public class AiGiftViewViewBase : GiftViewBase
{
    
    [UFToggleGroup("DoGift")]
    [HideInInspector]
    public bool _BindDoGift = true;
    
    public override ViewModel CreateModel()
    {
        return RequestViewModel(GameManager.Container.Resolve<GiftController>());
    }
    
    /// <summary>
    /// Empty by default; a subclass overrides it to react to the command.
    /// </summary>
    public virtual void DoGiftExecuted()
    {
    }
    
    public override void Bind()
    {
        base.Bind();
        if (_BindDoGift)
        {
            ViewBindings.BindCommandExecuted(this, Gift.DoGift, DoGiftExecuted);
        }
    }
    
}
