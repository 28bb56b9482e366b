/*
 * Controls a blockade marker on a district. Awake asserts its four inspector references, Show
 * activates the root and plays the wobble, and Hide deactivates it. The hover text is built from a
 * localized format string filled with the district's BlockedCount.
 */
using UnityEngine;
using Common;
using UnityEngine.SceneManagement;
using Game;

public class BlockadeTokenView : BlockadeTokenViewViewBase {

    [SerializeField]
    private GameObject root;

    [SerializeField]
    private SpriteRenderer background;

    [SerializeField]
    private WobbleScale wobble;

    [SerializeField]
    private HoverTextDispatcher hover;

    const string BLOCKED_FOR_X_DAYS = "BlockadedForXDays";

    #region Unity callbacks

    public override void Awake() {
        base.Awake();
        Assertion.AssertNotNull(root);
        Assertion.AssertNotNull(background);
        Assertion.AssertNotNull(wobble);
        Assertion.AssertNotNull(hover);
    }

    public override void OnDestroy() {
        base.OnDestroy();
    }

    #endregion

    public void SetBackgroundColor(Color color) {
        background.color = color;
    }

    public void SetHoverText(DistrictViewModel district) {
        hover.ExplicitText = ResolveHoverText(district.BlockedCount);
    }

    /// <summary>
    /// Clears both the explicit text and the text id so neither is left showing on hover.
    /// </summary>
    public void SetHoverTextAsEmpty() {
        hover.ExplicitText = string.Empty;
        hover.TextId = string.Empty;
    }

    public void Show() {
        root.gameObject.SetActive(true);
        wobble.Play();
    }

    public void Hide() {
        root.gameObject.SetActive(false);
    }

    /// <summary>
    /// The translation serves as a string.Format pattern with daysLeft as argument {0}. A
    /// BlockedCount of 3 fills 3 into that slot.
    /// </summary>
    private string ResolveHoverText(int daysLeft) {
        string text = LocalizationCenter.GetTranslation(BLOCKED_FOR_X_DAYS);
        var contents = string.Format(text, daysLeft);
        return contents;
    }
}
