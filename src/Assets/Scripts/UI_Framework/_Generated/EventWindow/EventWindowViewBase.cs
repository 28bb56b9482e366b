/*
 * Connects an event window to EventsSystemController from GameManager.Container and registers
 * empty, overridable callbacks for four EventsSystem commands: OpenRandomEvent, ExecuteChoice,
 * ProcessChoiceConditions and OpenEvent. A serialized flag per command lets a scene or prefab turn
 * off each registration separately.
 */
using UnityEngine;
using UnityEngine.UI;

public class EventWindowViewBase : EventsSystemViewBase
{
    
    /// <summary>
    /// Hidden from the Inspector but still serialized, so a stored false stays with the scene and
    /// skips the OpenRandomEvent registration.
    /// </summary>
    [UFToggleGroup("OpenRandomEvent")]
    [HideInInspector]
    public bool _BindOpenRandomEvent = true;
    [UFToggleGroup("ExecuteChoice")]
    [HideInInspector]
    public bool _BindExecuteChoice = true;
    [UFToggleGroup("ProcessChoiceConditions")]
    [HideInInspector]
    public bool _BindProcessChoiceConditions = true;
    [UFToggleGroup("OpenEvent")]
    [HideInInspector]
    public bool _BindOpenEvent = true;
    
    public override ViewModel CreateModel()
    {
        return RequestViewModel(GameManager.Container.Resolve<EventsSystemController>());
    }
    
    public virtual void OpenRandomEventExecuted()
    {
    }
    
    public virtual void ExecuteChoiceExecuted()
    {
    }
    
    public virtual void ProcessChoiceConditionsExecuted()
    {
    }
    
    public virtual void OpenEventExecuted()
    {
    }
    
    /// <summary>
    /// The four registrations follow base.Bind in a fixed order and do not depend on each other.
    /// </summary>
    public override void Bind()
    {
        base.Bind();
        if (_BindOpenRandomEvent)
        {
            ViewBindings.BindCommandExecuted(this, EventsSystem.OpenRandomEvent, OpenRandomEventExecuted);
        }
        if (_BindExecuteChoice)
        {
            ViewBindings.BindCommandExecuted(this, EventsSystem.ExecuteChoice, ExecuteChoiceExecuted);
        }
        if (_BindProcessChoiceConditions)
        {
            ViewBindings.BindCommandExecuted(this, EventsSystem.ProcessChoiceConditions, ProcessChoiceConditionsExecuted);
        }
        if (_BindOpenEvent)
        {
            ViewBindings.BindCommandExecuted(this, EventsSystem.OpenEvent, OpenEventExecuted);
        }
    }
    
}
