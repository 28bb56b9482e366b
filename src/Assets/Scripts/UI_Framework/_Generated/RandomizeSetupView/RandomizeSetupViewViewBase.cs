/*
 * Connects a randomize-setup view to RandomizeSetupController from GameManager.Container and,
 * unless switched off, registers ProcessExecuted as the executed callback of
 * RandomizeSetup.Process.
 */
using UnityEngine;
using UnityEngine.UI;

public class RandomizeSetupViewViewBase : RandomizeSetupViewBase
{
    
    /// <summary>
    /// Set false in a scene or prefab to leave ProcessExecuted unregistered.
    /// </summary>
    [UFToggleGroup("Process")]
    [HideInInspector]
    public bool _BindProcess = true;
    
    public override ViewModel CreateModel()
    {
        return RequestViewModel(GameManager.Container.Resolve<RandomizeSetupController>());
    }
    
    public virtual void ProcessExecuted()
    {
    }
    
    public override void Bind()
    {
        base.Bind();
        if (_BindProcess)
        {
            ViewBindings.BindCommandExecuted(this, RandomizeSetup.Process, ProcessExecuted);
        }
    }
    
}
