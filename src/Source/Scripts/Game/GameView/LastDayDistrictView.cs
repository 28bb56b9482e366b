/*
 * Row for a last-day action. Once the ready command executes, it writes the action's parent
 * district name into a label and sets the icon fetched through the "GetDistrictIconSprite" query.
 */
using UnityEngine;
using UI = UnityEngine.UI;

public class LastDayDistrictView : LastDayDistrictViewViewBase
{
    [SerializeField]
    private UI.Text districtNameLabel;

    [SerializeField]
    private UI.Image districtIcon;

    public override void Awake()
    {
        base.Awake();
        Assertion.Assert(districtNameLabel);
    }

    public override void CandidateNameChanged(string value)
    {
        base.CandidateNameChanged(value);
    }

    public override void ReadyExecuted()
    {
        base.ReadyExecuted();
        UpdateLabels();
    }

    private void UpdateLabels()
    {
        districtNameLabel.text = LastDayAction.ParentDistrict.Name;

        var query = Common.Query.QuerySystem.Start("GetDistrictIconSprite");
        // The icon query is keyed by the district's name, not its identifier; a null sprite fails
        // the assertion.
        query.AddParameter("Name", LastDayAction.ParentDistrict.Name);
        Sprite iconSprite = Common.Query.QuerySystem.Complete<Sprite>(query);

        Assertion.AssertNotNull(iconSprite);
        districtIcon.sprite = iconSprite;
    }
}
