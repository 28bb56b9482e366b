/*
 * Connects a district-border view to ReputationController from GameManager.Container and binds two
 * int properties of Reputation, Value and ViewSignal, to the overridable ValueChanged and
 * ViewSignalChanged hooks.
 */
using UnityEngine;
using UnityEngine.UI;

public class DistrictBorderViewViewBase : ReputationViewBase
{
    
    /// <summary>
    /// UFRequireInstanceMethod names ValueChanged, the handler this flag's binding feeds.
    /// </summary>
    [UFToggleGroup("Value")]
    [HideInInspector]
    [UFRequireInstanceMethod("ValueChanged")]
    public bool _BindValue = true;
    [UFToggleGroup("ViewSignal")]
    [HideInInspector]
    [UFRequireInstanceMethod("ViewSignalChanged")]
    public bool _BindViewSignal = true;
    
    public override ViewModel CreateModel()
    {
        return RequestViewModel(GameManager.Container.Resolve<ReputationController>());
    }
    
    public virtual void ValueChanged(int value)
    {
    }
    
    public virtual void ViewSignalChanged(int value)
    {
    }
    
    /// <summary>
    /// The two property bindings are independent; turning off one flag leaves the other in place.
    /// </summary>
    public override void Bind()
    {
        base.Bind();
        if (_BindValue)
        {
            ViewBindings.BindProperty(this, Reputation._ValueProperty, ValueChanged, true);
        }
        if (_BindViewSignal)
        {
            ViewBindings.BindProperty(this, Reputation._ViewSignalProperty, ViewSignalChanged, true);
        }
    }
    
}
