/*
 * Connects a fabricate view to the FabricateController from GameManager.Container and, unless
 * switched off, registers DoFabricateExecuted as the executed callback of Fabricate.DoFabricate.
 */
using UnityEngine;
using UnityEngine.UI;

public class AiFabricateViewViewBase : FabricateViewBase
{
    
    /// <summary>
    /// Public, so Unity serializes it, and HideInInspector only hides it from the Inspector; a
    /// saved false skips the binding.
    /// </summary>
    [UFToggleGroup("DoFabricate")]
    [HideInInspector]
    public bool _BindDoFabricate = true;
    
    public override ViewModel CreateModel()
    {
        return RequestViewModel(GameManager.Container.Resolve<FabricateController>());
    }
    
    public virtual void DoFabricateExecuted()
    {
    }
    
    public override void Bind()
    {
        base.Bind();
        if (_BindDoFabricate)
        {
            ViewBindings.BindCommandExecuted(this, Fabricate.DoFabricate, DoFabricateExecuted);
        }
    }
    
}
