/*
 * Backs a view bound to an ActionNotificationViewModel. The six hidden, serialized fields hold
 * starting values. CreateModel asks for a view model through RequestViewModel, using the
 * ActionNotificationController resolved from the container. InitializeViewModel then copies the
 * fields onto that model. ViewModelType and the ActionNotification property name the same model
 * type; the getter's cast fails if a different model type is bound.
 */
using System;
using UnityEngine;

[DiagramInfo("PartyAnimals")]
public abstract class ActionNotificationViewBase : ViewBase
{
    protected ActionNotificationViewBase() : base()
    {

    }
    /// <summary>
    /// The field is public, so Unity serializes it, but HideInInspector keeps it out of the default
    /// Inspector. UFGroup files it under "View Model Properties".
    /// </summary>
    [UFGroup("View Model Properties")]
    [HideInInspector]
    public string _CandidateName;
    [UFGroup("View Model Properties")]
    [HideInInspector]
    public string _CharacterAvatar;
    [UFGroup("View Model Properties")]
    [HideInInspector]
    public string _ActionName;
    [UFGroup("View Model Properties")]
    [HideInInspector]
    public string _DistrictId;
    [UFGroup("View Model Properties")]
    [HideInInspector]
    public string _Text;
    [UFGroup("View Model Properties")]
    [HideInInspector]
    public NotificationType _Type;

    public override Type ViewModelType
    {
        get
        {
            return typeof(ActionNotificationViewModel);
        }
    }

    public ActionNotificationViewModel ActionNotification
    {
        get
        {
            // Returns null while no model is bound. Throws InvalidCastException if the bound model
            // is of another type.
            return (ActionNotificationViewModel)ViewModelObject;
        }
        set
        {
            ViewModelObject = value;
        }
    }

    /// <summary>
    /// Creates an instance of a ViewModel
    /// </summary>
    /// <returns>ViewModel ActionNotificationViewModel</returns>
    public override ViewModel CreateModel()
    {
        // The controller is resolved from GameManager.Container each time this runs, so it must
        // already be registered there.
        return RequestViewModel(GameManager.Container.Resolve<ActionNotificationController>());
    }

    /// <summary>
    /// Override to initialize the ViewModel data
    /// </summary>
    protected override void InitializeViewModel(ViewModel viewModel)
    {
        // The direct cast throws if the model is not an ActionNotificationViewModel. Each
        // assignment then overwrites the model property with the serialized value as set.
        var typedViewModel = (ActionNotificationViewModel)viewModel;
        typedViewModel.CandidateName = _CandidateName;
        typedViewModel.CharacterAvatar = _CharacterAvatar;
        typedViewModel.ActionName = _ActionName;
        typedViewModel.DistrictId = _DistrictId;
        typedViewModel.Text = _Text;
        typedViewModel.Type = _Type;
    }
}
