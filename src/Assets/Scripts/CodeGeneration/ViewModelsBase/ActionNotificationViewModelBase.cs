/*
 * Declares the bindable state of an action notification: six named properties, five holding
 * strings and one a NotificationType, all created together in Bind on top of the ViewModel base.
 */
using System;
using UnityEngine;


[DiagramInfoAttribute ("PartyAnimals")]
public class ActionNotificationViewModelBase : ViewModel {
    #region Properties

    

    public P<string> _CandidateNameProperty;
    public P<string> _CharacterAvatarProperty;
    public P<string> _ActionNameProperty;
    public P<string> _DistrictIdProperty;
    public P<string> _TextProperty;
    public P<NotificationType> _TypeProperty;

    #endregion

    #region Constructors

    public ActionNotificationViewModelBase (
        ActionNotificationControllerBase controller,
        bool initialize = true) : base (controller, initialize) {
    }

    public ActionNotificationViewModelBase () {
    }

    /// <summary>
    /// Calls base.Bind first so the inherited setup runs before these six properties are created;
    /// each P gets this view model as owner and a name string matching its field.
    /// </summary>
    public override void Bind () {
        base.Bind ();

        _CandidateNameProperty = new P<string> (this, "CandidateName");
        _CharacterAvatarProperty = new P<string> (this, "CharacterAvatar");
        _ActionNameProperty = new P<string> (this, "ActionName");
        _DistrictIdProperty = new P<string> (this, "DistrictId");
        _TextProperty = new P<string> (this, "Text");
        _TypeProperty = new P<NotificationType> (this, "Type");
    }

    #endregion

    #region Commands


    #endregion

    #region Alerts


    #endregion
}
