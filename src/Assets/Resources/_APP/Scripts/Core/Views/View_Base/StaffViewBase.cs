/*
 * Base view for a staff member: nineteen hidden serialized fields, one of them the enum StaffType,
 * seed a StaffViewModel, and three Execute methods forward district changes to its commands.
 * CreateModel gets the model through the StaffController resolved from GameManager.Container.
 * InitializeViewModel copies each field to the property of the same name. The current district is
 * kept as a string, and all three commands also take a string argument.
 */
using System;
using UnityEngine.UI;
using UnityEngine;

[DiagramInfo("PartyAnimals")]
public abstract class StaffViewBase : ViewBase
{


    [UFGroup("View Model Properties")]
    [HideInInspector]
    public int _Salary;

    [UFGroup("View Model Properties")]
    [HideInInspector]
    public bool _SalaryPaid;

    [UFGroup("View Model Properties")]
    [HideInInspector]
    public int _Loyalty;

    /// <summary>
    /// Serialized as the enum StaffType, and the value copies straight into vm.Type.
    /// </summary>
    [UFGroup("View Model Properties")]
    [HideInInspector]
    public StaffType _Type;

    [UFGroup("View Model Properties")]
    [HideInInspector]
    public string _Name;

    [UFGroup("View Model Properties")]
    [HideInInspector]
    public string _CurrentDistrict;

    [UFGroup("View Model Properties")]
    [HideInInspector]
    public string _Avatar;

    /// <summary>
    /// The current and maximum move and action counts are copied independently. Nothing here caps
    /// moveCount at maxMoveCount, so values of 3 and 2 would pass through as they are.
    /// </summary>
    [UFGroup("View Model Properties")]
    [HideInInspector]
    public int _moveCount;

    [UFGroup("View Model Properties")]
    [HideInInspector]
    public int _actionCount;

    [UFGroup("View Model Properties")]
    [HideInInspector]
    public int _maxMoveCount;

    [UFGroup("View Model Properties")]
    [HideInInspector]
    public int _maxActionCount;

    [UFGroup("View Model Properties")]
    [HideInInspector]
    public int _CommandPrice;

    [UFGroup("View Model Properties")]
    [HideInInspector]
    public int _TerrorCount;

    [UFGroup("View Model Properties")]
    [HideInInspector]
    public int _DisableCount;

    [UFGroup("View Model Properties")]
    [HideInInspector]
    public int _ActionTurnsCount;

    [UFGroup("View Model Properties")]
    [HideInInspector]
    public string _CharacterAvatar;

    [UFGroup("View Model Properties")]
    [HideInInspector]
    public string _AbilityDescription;

    [UFGroup("View Model Properties")]
    [HideInInspector]
    public string _MoveSoundSignal;

    [UFGroup("View Model Properties")]
    [HideInInspector]
    public string _ResponseSoundSignal;


    public override Type ViewModelType
    {
        get { return typeof(StaffViewModel); }
    }

    public StaffViewModel Staff
    {
        // A plain cast: a null ViewModelObject gives null, and a model of another type throws
        // InvalidCastException.
        get { return (StaffViewModel)ViewModelObject; }
        set { ViewModelObject = value; }
    }

    public override ViewModel CreateModel()
    {
        return RequestViewModel(GameManager.Container.Resolve<StaffController>());
    }

    protected override void InitializeViewModel(ViewModel viewModel)
    {
        // A one-to-one copy, in which the lowercase property names on the view model match the
        // field names exactly.
        var vm = (StaffViewModel)viewModel;
        vm.Salary = _Salary;
        vm.SalaryPaid = _SalaryPaid;
        vm.Loyalty = _Loyalty;
        vm.Type = _Type;
        vm.Name = _Name;
        vm.CurrentDistrict = _CurrentDistrict;
        vm.Avatar = _Avatar;
        vm.moveCount = _moveCount;
        vm.actionCount = _actionCount;
        vm.maxMoveCount = _maxMoveCount;
        vm.maxActionCount = _maxActionCount;
        vm.CommandPrice = _CommandPrice;
        vm.TerrorCount = _TerrorCount;
        vm.DisableCount = _DisableCount;
        vm.ActionTurnsCount = _ActionTurnsCount;
        vm.CharacterAvatar = _CharacterAvatar;
        vm.AbilityDescription = _AbilityDescription;
        vm.MoveSoundSignal = _MoveSoundSignal;
        vm.ResponseSoundSignal = _ResponseSoundSignal;
    }
    /// <summary>
    /// Three forwarders that differ only in which command receives the string. Each reads Staff, so
    /// a bound view model is required.
    /// </summary>
    public virtual void ExecuteChangeDistrict(string arg)
    {
        base.ExecuteCommand(Staff.ChangeDistrict, arg);
    }

    public virtual void ExecuteMoveInstantly(string arg)
    {
        base.ExecuteCommand(Staff.MoveInstantly, arg);
    }

    public virtual void ExecuteChangeDistrictUsingAction(string arg)
    {
        base.ExecuteCommand(Staff.ChangeDistrictUsingAction, arg);
    }
}
