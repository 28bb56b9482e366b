/*
 * Connects a campaign view to the CampaignController from GameManager.Container and, unless
 * switched off, registers DoCampaignExecuted as the executed callback of Campaign.DoCampaign.
 */
using UnityEngine;
using UnityEngine.UI;

public class AiCampaignViewViewBase : CampaignViewBase
{
    
    [UFToggleGroup("DoCampaign")]
    [HideInInspector]
    public bool _BindDoCampaign = true;
    
    public override ViewModel CreateModel()
    {
        return RequestViewModel(GameManager.Container.Resolve<CampaignController>());
    }
    
    /// <summary>
    /// Does nothing here; override it in a subclass to respond to the command.
    /// </summary>
    public virtual void DoCampaignExecuted()
    {
    }
    
    public override void Bind()
    {
        base.Bind();
        if (_BindDoCampaign)
        {
            ViewBindings.BindCommandExecuted(this, Campaign.DoCampaign, DoCampaignExecuted);
        }
    }
    
}
