/*
 * Drives the difficulty setup window. It keeps local indexes into the opponent-type and difficulty
 * lists fetched in Start and turns next, previous and random choices into ExecuteSetOpponentType
 * and ExecuteSetDifficulty calls. It refreshes its labels in the OpponentTypeChanged and
 * DifficultyChanged overrides. BEGIN_SETUP triggers the initial pick, LANGUAGE_CHANGED re-runs
 * both refresh overrides with the model's current values, and CLEAR_SETUP_PANELS closes the
 * window. Every index-based method needs Start to have filled both arrays first.
 */
using Common.Query;
using Common.Signal;
using Game;
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
///   View component for the difficulty settings window.
/// </summary>
public class DifficultySettingsView : DifficultySettingsViewViewBase
{
    /// <summary>
    /// Both are read in RandomizeOpponent. A true flag picks a random opponent; otherwise the
    /// opponent whose id equals the string variable is used.
    /// </summary>
    private static readonly BoolGameVariable RANDOMIZE_OPPONENT_ON_STARTUP = new BoolGameVariable("RandomizeOpponentOnStartup");
    private static readonly StringGameVariable DEFAULT_OPPONENT_TYPE = new StringGameVariable("DefaultOpponnentType");

    [SerializeField]
    private SignalIntegrityHandler signalIntegrity;

    [SerializeField]
    private Text opponentTypeLabel;

    [SerializeField]
    private Text opponentDescriptionLabel;

    [SerializeField]
    private AbilityDisplay abilityDisplay;

    [SerializeField]
    private TraitSplashDisplay[] traitDisplays;

    [SerializeField]
    private StaffSplashDisplay[] staffDisplays;

    [SerializeField]
    private Text difficultyNumberLabel;

    [SerializeField]
    private Text difficultyLabel;

    [SerializeField]
    private CampaignLengthSelectionView campaignLenthSelection;

    [SerializeField]
    private StartingFundsSelectionView startingFundsSelection;

    private OpponentTypeData[] opponentTypes;
    
    private DifficultyData[] difficultyTypes;

    /// <summary>
    /// Both indexes are kept here rather than read from the model. difficultyIndex also supplies
    /// the number shown in DifficultyChanged.
    /// </summary>
    private int opponentTypeIndex;

    private int difficultyIndex;

    /// <summary>
    ///   Initializes references.
    /// </summary>
    public override void Awake()
    {
        base.Awake();

        Assertion.AssertNotNull(opponentTypeLabel);
        Assertion.AssertNotNull(opponentDescriptionLabel);
        Assertion.AssertNotNull(abilityDisplay);
        Assertion.Assert(traitDisplays.Length == 2);
        Assertion.Assert(staffDisplays.Length == 3);
        Assertion.AssertNotNull(campaignLenthSelection);
        Assertion.AssertNotNull(startingFundsSelection);

        Assertion.AssertNotNull(difficultyNumberLabel);
        Assertion.AssertNotNull(difficultyLabel);

        signalIntegrity.Add(GameSignals.BEGIN_SETUP, InitialRandomize);
        signalIntegrity.Add(GameSignals.CLEAR_SETUP_PANELS, Close);
        signalIntegrity.Add(GameSignals.LANGUAGE_CHANGED, OnLanguageChanged);
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
    }

    public override void Start()
    {
        base.Start();

        opponentTypes = QuerySystem.Query<OpponentTypeData[]>("GetAllOpponentTypes");
        difficultyTypes = QuerySystem.Query<DifficultyData[]>("GetAllDifficultyTypes");
    }

    /// <summary>
    ///   Selects the next opponent type (or the first, if its the last) and updates the view.
    /// </summary>
    public void SelectNextOpponentType()
    {
        // Wraps forward: with 3 types and index 2, (2 + 1) % 3 gives 0.
        opponentTypeIndex = (opponentTypeIndex + 1) % opponentTypes.Length;

        ApplySelectedOpponentType();
    }

    /// <summary>
    ///   Selects the previous opponent type (or the last, if its the first) and updates the view.
    /// </summary>
    public void SelectPreviousOpponentType()
    {
        // Wraps backward without modulo: from index 0, aux is -1, so the index becomes Length - 1,
        // which is 2 with 3 types.
        int aux = opponentTypeIndex - 1;
        opponentTypeIndex = (aux < 0) ? opponentTypes.Length - 1 : aux;

        ApplySelectedOpponentType();
    }

    /// <summary>
    ///   On changed opponent type we need to update the various labels and
    ///   the ability, trait and staff displays.
    /// </summary>
    /// <param name="newOpponentType">language term id of the new opponent type.</param>
    public override void OpponentTypeChanged(string newOpponentType)
    {
        // A null or empty id leaves every label and display as it was.
        if (!string.IsNullOrEmpty(newOpponentType))
        {
            // Term ids are built from the id: "OpponentTypes/<id>" for the name, with a colon
            // appended, and "OpponentTypes/<id>.Description" for the text.
            opponentTypeLabel.text = LocalizationCenter.GetTranslation("OpponentTypes/" + newOpponentType) + ":";
            opponentDescriptionLabel.text = LocalizationCenter.GetTranslation("OpponentTypes/" + newOpponentType + ".Description");

            if (!string.IsNullOrEmpty(this.ModelCenter.OpponentAction))
            {
                abilityDisplay.UpdateDisplay(this.ModelCenter.OpponentAction);
            }

            // These loops run over the model's counts, not the display arrays. They rely on at
            // most 2 traits and 3 staff types, the sizes asserted in Awake.
            for (int i = 0; i < this.ModelCenter.OpponentTraits.Count; ++i)
            {
                traitDisplays[i].UpdateDisplay(this.ModelCenter.OpponentTraits[i]);
            }

            for (int i = 0; i < this.ModelCenter.OpponentStaffTypes.Count; ++i)
            {
                staffDisplays[i].UpdateDisplay(this.ModelCenter.OpponentStaffTypes[i], 1);
            }
        }
    }

    /// <summary>
    /// Same wrap as SelectNextOpponentType, over difficultyTypes.
    /// </summary>
    public void SelectNextDifficulty()
    {
        difficultyIndex = (difficultyIndex + 1) % difficultyTypes.Length;

        ApplySelectedDifficulty();
    }

    /// <summary>
    ///   Selects the previous difficulty (or the last, if its the first) and updates the view.
    /// </summary>
    public void SelectPreviousDifficulty()
    {
        int aux = difficultyIndex - 1;
        difficultyIndex = (aux < 0) ? difficultyTypes.Length - 1 : aux;

        ApplySelectedDifficulty();
    }

    private void ApplySelectedDifficulty()
    {
        this.ExecuteSetDifficulty(difficultyTypes[difficultyIndex].Id);
    }

    public override void DifficultyChanged(string newDifficulty)
    {
        if (!string.IsNullOrEmpty(newDifficulty))
        {
            // The shown number comes from the local index, not from newDifficulty: index 1 shows
            // "2".
            this.difficultyNumberLabel.text = (difficultyIndex + 1).ToString();
            this.difficultyLabel.text = LocalizationCenter.GetTranslation("Difficulty/" + newDifficulty);
        }
    }

    /// <summary>
    /// Setup start sets only the opponent, per the game variables, and the difficulty index. Unlike
    /// Randomize, it leaves campaign length and starting funds as they are.
    /// </summary>
    private void InitialRandomize(ISignalParameters parameters)
    {
        this.RandomizeOpponent();
        this.difficultyIndex = 1; // Assume normal difficulty.

        this.ApplySelectedDifficulty();
    }

    /// <summary>
    ///   Randomizes opponent type, campaign length, starting funds
    ///   and difficulty.
    /// </summary>
    public void Randomize()
    {
        this.RandomizeOpponent();
        this.campaignLenthSelection.Randomize();
        this.startingFundsSelection.Randomize();

        // Random.Range with int arguments excludes the upper bound, so the index falls in 0 to
        // Length - 1.
        this.difficultyIndex = UnityEngine.Random.Range(0, difficultyTypes.Length);

        this.ApplySelectedDifficulty();
    }

    private void RandomizeOpponent()
    {
        if (RANDOMIZE_OPPONENT_ON_STARTUP.Value)
        {
            this.opponentTypeIndex = UnityEngine.Random.Range(0, opponentTypes.Length);
        }
        else
        {
            this.opponentTypeIndex = this.ResolveIndex(DEFAULT_OPPONENT_TYPE.Value);
        }

        this.ApplySelectedOpponentType();
    }

    /// <summary>
    /// Returns the position of the first entry whose Id equals the given string. When none matches,
    /// it fails the assertion and returns -1.
    /// </summary>
    private int ResolveIndex(string opponentType)
    {
        for (int i = 0; i < opponentTypes.Length; i++)
        {
            if (opponentTypes[i].Id.Equals(opponentType))
            {
                return i;
            }
        }

        Assertion.Assert(false, "Opponent type not found: " + opponentType);

        return -1;
    }

    private void ApplySelectedOpponentType()
    {
        this.ExecuteSetOpponentType(this.opponentTypes[this.opponentTypeIndex].Id);
    }

    /// <summary>
    ///   Dispatches the corresponding kernel signals to hide this window and
    ///   show the staff selection menu.
    /// </summary>
    public void DoBack()
    {
        // The window closes before the staff selection opens. DoPlay closes it the same way before
        // requesting the final setup.
        GameSignals.CLOSE_DIFFICULTY_SETUP.Dispatch();
        GameSignals.OPEN_STAFF_SELECTION_SETUP.Dispatch();
    }

    public void DoPlay()
    {
        GameSignals.CLOSE_DIFFICULTY_SETUP.Dispatch();
        GameSignals.EXECUTE_FINAL_SETUP.Dispatch();
    }

    private void Close(ISignalParameters parameters)
    {
        GameSignals.CLOSE_DIFFICULTY_SETUP.Dispatch();
    }

    /// <summary>
    ///   Updates all labels related to text.
    /// </summary>
    /// <param name="parameters">Signal parameters.</param>
    private void OnLanguageChanged(Common.Signal.ISignalParameters parameters)
    {
        // Re-running both change handlers with the model's current values translates every label
        // again.
        this.OpponentTypeChanged(ModelCenter.OpponentType);
        this.DifficultyChanged(ModelCenter.Difficulty);
    }
}
