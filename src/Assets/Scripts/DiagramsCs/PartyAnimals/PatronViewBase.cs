/*
 * Seeds a PatronViewModel with a name, an avatar id and a PatronType from serialized fields. The
 * model is requested with the PatronController from GameManager.Container. The class exposes one
 * command, UpdateRelationship, which takes an UpdateRelationshipParams object and is sent through
 * ExecuteCommand.
 */
using System;
using UnityEngine;

[DiagramInfo("PartyAnimals")]
public abstract class PatronViewBase : ViewBase
{
    protected PatronViewBase() : base()
    {

    }
    [UFGroup("View Model Properties")]
    [HideInInspector]
    public string _Name;
    [UFGroup("View Model Properties")]
    [HideInInspector]
    public string _AvatarId;
    [UFGroup("View Model Properties")]
    [HideInInspector]
    public PatronType _Type;

    public override Type ViewModelType
    {
        get
        {
            return typeof(PatronViewModel);
        }
    }

    public PatronViewModel Patron
    {
        get
        {
            // Null while unbound. InvalidCastException if a different model type is bound.
            return (PatronViewModel)ViewModelObject;
        }
        set
        {
            ViewModelObject = value;
        }
    }

    /// <summary>
    /// Creates an instance of a ViewModel
    /// </summary>
    /// <returns>ViewModel PatronViewModel</returns>
    public override ViewModel CreateModel()
    {
        return RequestViewModel(GameManager.Container.Resolve<PatronController>());
    }

    /// <summary>
    /// Override to initialize the ViewModel data
    /// </summary>
    protected override void InitializeViewModel(ViewModel viewModel)
    {
        // Throws InvalidCastException if the model is not a PatronViewModel. The three values are
        // then copied as set.
        var typedViewModel = (PatronViewModel)viewModel;
        typedViewModel.Name = _Name;
        typedViewModel.AvatarId = _AvatarId;
        typedViewModel.Type = _Type;
    }


    public virtual void ExecuteUpdateRelationship(UpdateRelationshipParams arg)

    {
        // Forwards the params object as is. With no model bound, Patron is null and this throws
        // NullReferenceException.
        ExecuteCommand(Patron.UpdateRelationship, arg);

    }

}
