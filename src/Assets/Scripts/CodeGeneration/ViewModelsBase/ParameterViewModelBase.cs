/*
 * Holds one key-value pair as two string properties, Key and Value, created in Bind;
 * CandidateBonusViewModelBase keeps a collection of these as its parameters.
 */
using UnityEngine;


[DiagramInfoAttribute ("PartyAnimals")]
public class ParameterViewModelBase : ViewModel {
    #region Properties

    

    public P<string> _KeyProperty;
    public P<string> _ValueProperty;

    #endregion

    #region Constructors

    public ParameterViewModelBase (
        ParameterControllerBase controller,
        bool initialize = true) : base (controller, initialize) {
    }

    public ParameterViewModelBase () {
    }

    /// <summary>
    /// base.Bind runs before the two properties are created.
    /// </summary>
    public override void Bind () {
        base.Bind ();

        _KeyProperty = new P<string> (this, "Key");
        _ValueProperty = new P<string> (this, "Value");
    }

    #endregion

    #region Commands


    #endregion

    #region Alerts


    #endregion
}
