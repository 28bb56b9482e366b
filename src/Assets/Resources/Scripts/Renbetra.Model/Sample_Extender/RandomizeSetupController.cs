/*
 * Holds the on/off choices for which parts of a game setup are to be randomized. Each setter
 * copies its flag into the one matching view model property. Initialization and Process leave the
 * view model unchanged, so no randomizing happens in this class.
 */
using UnityEngine;

public class RandomizeSetupController : RandomizeSetupControllerBase
{
    public RandomizeSetupController()
    {
    }

    public override void InitializeRandomizeSetup(RandomizeSetupViewModel randomizeSetup)
    {
    }

    public override void SetCandidateAndTraits(RandomizeSetupViewModel randomizeSetup, bool flag)
    {
        randomizeSetup.CandidateAndTraits = flag;
    }

    public override void SetPlatform(RandomizeSetupViewModel randomizeSetup, bool flag)
    {
        randomizeSetup.Platform = flag;
    }

    public override void SetMap(RandomizeSetupViewModel randomizeSetup, bool flag)
    {
        randomizeSetup.Map = flag;
    }

    public override void SetHomeDistrict(RandomizeSetupViewModel randomizeSetup, bool flag)
    {
        randomizeSetup.HomeDistrict = flag;
    }

    public override void SetDistrictConcerns(RandomizeSetupViewModel randomizeSetup, bool flag)
    {
        randomizeSetup.DistrictConcerns = flag;
    }

    public override void SetDistrictPopulation(RandomizeSetupViewModel randomizeSetup, bool flag)
    {
        randomizeSetup.DistrictPopulation = flag;
    }

    public override void SetDistrictPatrons(RandomizeSetupViewModel randomizeSetup, bool flag)
    {
        randomizeSetup.DistrictPatrons = flag;
    }

    public override void SetStaff(RandomizeSetupViewModel randomizeSetup, bool flag)
    {
        randomizeSetup.Staff = flag;
    }

    /// <summary>
    /// Leaves the view model as it is; the flags set above are only stored.
    /// </summary>
    public override void Process(RandomizeSetupViewModel randomizeSetup)
    {
    }
} 
