/*
 * Shows a randomly chosen staff strategy tip on each END_OF_WEEK signal, filling a staff portrait
 * and a text label from one serialized StaffStrategyData entry.
 */
using UnityEngine;
using UnityEngine.UI;

using Common.Signal;
using Common.Utils;

using Game;

public class StaffStrategyView : StaffStrategyViewViewBase
{
    [SerializeField]
    private StaffPortraitDisplay staffDisplay;
    [SerializeField]
    private Text strategyText;

    [SerializeField]
    private StaffStrategyData[] entries;

    /// <summary>
    /// Index of the entry on display. It stays -1 until the first week ends, so any entry may be
    /// picked the first time.
    /// </summary>
    private int showedIndex = -1;

    public override void Awake() 
    {
        base.Awake();

        Assertion.AssertNotNull(staffDisplay);
        Assertion.AssertNotNull(strategyText);
        Assertion.Assert(entries.Length > 0);

        GameSignals.END_OF_WEEK.AddListener(ShowNewStrategy);
    }

    public override void OnDestroy() 
    {
        base.OnDestroy();

        GameSignals.END_OF_WEEK.RemoveListener(ShowNewStrategy);
    }

    private void ShowNewStrategy(ISignalParameters parameters) 
    {
        int index = -1;
        // Random.Range with int bounds excludes the upper bound and gives 0 to Length-1. The loop
        // draws again while it hits the entry last shown, unless there is only one entry, in which
        // case repeating is the only option.
        do 
        {
            index = UnityEngine.Random.Range(0, entries.Length);
        } while (index == showedIndex && entries.Length > 1);

        StaffStrategyData data = entries[index];

        staffDisplay.UpdateDisplay(data.StaffType, 0);
        strategyText.text = data.LocalizedText;

        showedIndex = index;
    }
}
