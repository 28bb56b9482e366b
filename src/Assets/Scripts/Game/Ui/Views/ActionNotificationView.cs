/*
 * Displays one action notification row: the acting candidate's avatar, an optional action image,
 * an optional district icon and the notification text, with theme images tinted by candidate.
 * Assigning ViewModelObject is what triggers a full redraw, so the view always reflects the last
 * model set. Parenting, ordering and Kill expose the row to an owning list, and Kill hands the
 * object back through the SwarmItem on the same GameObject.
 */
using Common;
using Common.Query;
using Game;
using UnityEngine;
using UnityEngine.UI;

public class ActionNotificationView : ActionNotificationViewViewBase
{
    [SerializeField]
    private RectTransform rectTransform;

    [SerializeField]
    private LayoutElement layoutElement;

    [SerializeField]
    private CandidateAvatarDisplay candidateDisplay;

    [SerializeField]
    private ImageSpriteSetterBySpritePool actionImageSetter;

    /// <summary>
    /// Optional; when left unassigned, ApplyCandidateTheme does nothing.
    /// </summary>
    [SerializeField]
    private Image[] themeImages;

    [SerializeField]
    private DistrictSmallIconDisplay districtDisplay;

    [SerializeField]
    private Text label;

    private SwarmItem swarm;

    public override void Awake()
    {
        base.Awake();
        this.swarm = base.GetComponent<SwarmItem>();
        Assertion.AssertNotNull(this.rectTransform);
        Assertion.AssertNotNull(this.layoutElement);
        Assertion.AssertNotNull(this.candidateDisplay);
        Assertion.AssertNotNull(this.districtDisplay);
        Assertion.AssertNotNull(this.label);
    }

    /// <summary>
    /// The row height comes from the layout element's minimum height, not from the rect's current
    /// size.
    /// </summary>
    public float Height
    {
        get
        {
            return this.layoutElement.minHeight;
        }
    }

    public void SetParent(Transform parent)
    {
        this.rectTransform.SetParent(parent);
    }

    public void SetAsFirstSibling()
    {
        this.rectTransform.SetAsFirstSibling();
    }

    public override ViewModel ViewModelObject
    {
        get
        {
            return base.ViewModelObject;
        }
        set
        {
            base.ViewModelObject = value;
            // Redraws right after the base setter stores the model, because every field read in
            // UpdateDisplay comes from that model.
            this.UpdateDisplay();
        }
    }

    private void UpdateDisplay()
    {
        // The candidate is looked up by the notification's CandidateName, and the resolved view
        // supplies the candidate view model used for both the avatar and the theme.
        IQueryRequest queryRequest = QuerySystem.Start("GetCandidateInvisibleView");
        queryRequest.AddParameter("CandidateId", base.ActionNotification.CandidateName);
        CandidateInvisibleView candidateInvisibleView = QuerySystem.Complete<CandidateInvisibleView>(queryRequest);
        this.candidateDisplay.UpdateDisplay(candidateInvisibleView.Candidate, this.ActionNotification.CharacterAvatar);
        // The action image setter is optional and is only updated when it is assigned.
        if (this.actionImageSetter != null)
        {
            this.actionImageSetter.UpdateSprite(this.ActionNotification.ActionName);
        }
        this.ApplyCandidateTheme(candidateInvisibleView.Candidate);
        // A null or empty DistrictId hides the district icon; otherwise the icon is updated first
        // and then shown.
        if (string.IsNullOrEmpty(this.ActionNotification.DistrictId))
        {
            this.districtDisplay.gameObject.Deactivate();
        }
        else
        {
            this.districtDisplay.UpdateDisplay(this.ActionNotification.DistrictId);
            this.districtDisplay.gameObject.Activate();
        }
        this.label.text = this.ActionNotification.Text;
    }

    private void ApplyCandidateTheme(CandidateViewModel candidate)
    {
        if (this.themeImages == null)
        {
            return;
        }
        string themeString = "Candidate2Color";
        // Reference comparison: only the manager's Candidate1 gets Candidate1Color, and any other
        // candidate falls back to Candidate2Color.
        if (candidate.ParentCandidatesManager.Candidate1 == candidate)
        {
            themeString = "Candidate1Color";
        }
        Color themeColor = GameTheme.GetThemeColor(themeString);
        for (int i = 0; i < this.themeImages.Length; i++)
        {
            this.themeImages[i].color = themeColor;
        }
    }

    public void Kill()
    {
        this.swarm.Kill();
    }
}
