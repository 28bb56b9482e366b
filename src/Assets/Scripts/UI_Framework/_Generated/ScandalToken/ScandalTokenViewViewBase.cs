/*
 * Connects a scandal token view to ScandalController from GameManager.Container and binds four
 * Scandal properties to overridable hooks: the int TokenCount, DisplayCount and UncheckedCount and
 * the string State. Each binding has its own serialized flag, true by default, so a scene or
 * prefab can drop any of them.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScandalTokenViewViewBase : ScandalViewBase
{
    
    [UFToggleGroup("TokenCount")]
    [HideInInspector]
    [UFRequireInstanceMethod("TokenCountChanged")]
    public bool _BindTokenCount = true;
    [UFToggleGroup("State")]
    [HideInInspector]
    [UFRequireInstanceMethod("StateChanged")]
    public bool _BindState = true;
    [UFToggleGroup("DisplayCount")]
    [HideInInspector]
    public bool _BindDisplayCount = true;
    [UFToggleGroup("UncheckedCount")]
    [HideInInspector]
    [UFRequireInstanceMethod("UncheckedCountChanged")]
    public bool _BindUncheckedCount = true;
    
    public override ViewModel CreateModel()
    {
        return RequestViewModel(GameManager.Container.Resolve<ScandalController>());
    }
    
    public virtual void TokenCountChanged(int value)
    {
    }
    
    /// <summary>
    /// State arrives as a string, unlike the three int counts; empty until overridden.
    /// </summary>
    public virtual void StateChanged(string value)
    {
    }
    
    /// <summary>
    /// Receives DisplayCount, which is bound separately from TokenCount even though both are ints.
    /// </summary>
    public virtual void DisplayCountChanged(int value)
    {
    }
    
    public virtual void UncheckedCountChanged(int value)
    {
    }
    
    /// <summary>
    /// The four property bindings follow base.Bind in field order and are independent of each
    /// other.
    /// </summary>
    public override void Bind()
    {
        base.Bind();
        if (_BindTokenCount)
        {
            ViewBindings.BindProperty(this, Scandal._TokenCountProperty, TokenCountChanged, true);
        }
        if (_BindState)
        {
            ViewBindings.BindProperty(this, Scandal._StateProperty, StateChanged, true);
        }
        if (_BindDisplayCount)
        {
            ViewBindings.BindProperty(this, Scandal._DisplayCountProperty, DisplayCountChanged, true);
        }
        if (_BindUncheckedCount)
        {
            ViewBindings.BindProperty(this, Scandal._UncheckedCountProperty, UncheckedCountChanged, true);
        }
    }
    
}
