/*
 * Holds a set of boolean switches, one per part of game setup that can be randomized, plus a
 * reference to the model center. Each switch has a matching Set command taking a bool, and a
 * separate Process command takes only the sender; all commands are typed with
 * RandomizeSetupViewModel as the sender.
 */
using UnityEngine;


[DiagramInfoAttribute ("PartyAnimals")]
public class RandomizeSetupViewModelBase : ViewModel {
    #region Properties

    

    /// <summary>
    /// Eight bool properties, one per setup area; their names match the eight Set commands below
    /// one for one.
    /// </summary>
    public P<bool> _CandidateAndTraitsProperty;
    public P<bool> _PlatformProperty;
    public P<bool> _MapProperty;
    public P<bool> _HomeDistrictProperty;
    public P<bool> _DistrictConcernsProperty;
    public P<bool> _DistrictPopulationProperty;
    public P<bool> _DistrictPatronsProperty;
    public P<bool> _StaffProperty;
    public P<ModelCenterViewModel> _ModelCenterProperty;

    #endregion

    #region Constructors

    public RandomizeSetupViewModelBase (
        RandomizeSetupControllerBase controller,
        bool initialize = true) : base (controller, initialize) {
    }

    public RandomizeSetupViewModelBase () {
    }

    public override void Bind () {
        base.Bind ();

        _CandidateAndTraitsProperty = new P<bool> (this, "CandidateAndTraits");
        _PlatformProperty = new P<bool> (this, "Platform");
        _MapProperty = new P<bool> (this, "Map");
        _HomeDistrictProperty = new P<bool> (this, "HomeDistrict");
        _DistrictConcernsProperty = new P<bool> (this, "DistrictConcerns");
        _DistrictPopulationProperty = new P<bool> (this, "DistrictPopulation");
        _DistrictPatronsProperty = new P<bool> (this, "DistrictPatrons");
        _StaffProperty = new P<bool> (this, "Staff");
        // The model center reference is created last, after the eight flags; like them it is null
        // until Bind runs.
        _ModelCenterProperty = new P<ModelCenterViewModel> (this, "ModelCenter");
    }

    #endregion

    #region Commands

    /// <summary>
    /// _Process carries no argument, unlike the eight Set commands that follow, each carrying the
    /// new bool for one flag.
    /// </summary>
    protected CommandWithSender<RandomizeSetupViewModel> _Process;
    protected CommandWithSenderAndArgument<RandomizeSetupViewModel, bool> _SetCandidateAndTraits;
    protected CommandWithSenderAndArgument<RandomizeSetupViewModel, bool> _SetPlatform;
    protected CommandWithSenderAndArgument<RandomizeSetupViewModel, bool> _SetMap;
    protected CommandWithSenderAndArgument<RandomizeSetupViewModel, bool> _SetHomeDistrict;
    protected CommandWithSenderAndArgument<RandomizeSetupViewModel, bool> _SetDistrictConcerns;
    protected CommandWithSenderAndArgument<RandomizeSetupViewModel, bool> _SetDistrictPopulation;
    protected CommandWithSenderAndArgument<RandomizeSetupViewModel, bool> _SetDistrictPatrons;
    protected CommandWithSenderAndArgument<RandomizeSetupViewModel, bool> _SetStaff;

    #endregion

    #region Alerts


    #endregion
}
