/*
 * Holds the bindable state of one event choice: an id, display text, two boolean flags and a
 * reason string, each created as a named P in Bind.
 */
using UnityEngine;


[DiagramInfoAttribute ("PartyAnimals")]
public class EventChoiceViewModelBase : ViewModel {
    #region Properties

    

    public P<string> _ChoiceIdProperty;
    public P<string> _TextProperty;
    public P<bool> _EnabledProperty;
    public P<bool> _SelectableProperty;
    public P<string> _ReasonProperty;

    #endregion

    #region Constructors

    public EventChoiceViewModelBase (
        EventChoiceControllerBase controller,
        bool initialize = true) : base (controller, initialize) {
    }

    public EventChoiceViewModelBase () {
    }

    /// <summary>
    /// Runs base.Bind before creating the five properties; until Bind runs, every property field
    /// here is null.
    /// </summary>
    public override void Bind () {
        base.Bind ();

        _ChoiceIdProperty = new P<string> (this, "ChoiceId");
        _TextProperty = new P<string> (this, "Text");
        _EnabledProperty = new P<bool> (this, "Enabled");
        _SelectableProperty = new P<bool> (this, "Selectable");
        _ReasonProperty = new P<string> (this, "Reason");
    }

    #endregion

    #region Commands


    #endregion

    #region Alerts


    #endregion
}
