/*
 * TextContext shows a hover label that follows the mouse. It listens on the two named signals.
 * Open reads the "TextId" and "ExplicitText" parameters, sets the label, shows displayRoot and
 * raises openCount. While the label is shown, Update moves it to the cursor each frame and flips
 * its pivot so the text box stays on screen. Close lowers openCount and hides the display. With
 * closeByOpenCount it hides only once every Open has been matched by a Close; otherwise any Close
 * hides it.
 */
using Common.Signal;
using UnityEngine;
using UnityEngine.UI;

using Candlelight.UI;

namespace Game {
    /// <summary>
    /// View behavior of a context UI element that displays context text upon invocation.
    /// </summary>
    public class TextContext : MonoBehaviour {
        [SerializeField]
        private GameObject displayRoot;

        [SerializeField]
        private HyperText label;

        [SerializeField]
        private Camera referenceCamera;

        [SerializeField]
        private RectTransform textContainer;

        [SerializeField]
        private int targetScreenWidth = 1366;

        [SerializeField]
        private int targetScreenHeight = 768;

        [SerializeField]
        private string openSignal;

        [SerializeField]
        private string closeSignal;

        /// <summary>
        /// When true, overlapping opens from several sources keep the label up until the last of
        /// them closes.
        /// </summary>
        [SerializeField]
        private bool closeByOpenCount;

        private Transform cachedTransform;
        private RectTransform cachedRectTransform;

        [SerializeField]
        private RectTransform wholeScreenRect;
        private float horizontalOffsetScale;
        private float verticalOffsetScale;

        /// <summary>
        /// Raised by each Open that sets text, lowered by each Close, and never below zero.
        /// </summary>
        [SerializeField]
        private int openCount;

        /// <summary>
        /// Horizontal gap between the cursor and the text box; it becomes negative when the box is
        /// flipped to the left of the cursor.
        /// </summary>
        [SerializeField]
        private float textContainerOffset = 20;
        /// <summary>
        /// Screen y below which the box is flipped to open upward; it stays 0 unless
        /// wholeScreenRect is taller than targetAspectRatio allows.
        /// </summary>
        private float bottomPosition;

        [SerializeField]
        private float targetAspectRatio = 16.0f / 9.0f;

        private void Awake() {
            Assertion.AssertNotNull(displayRoot);
            Assertion.AssertNotNull(label);
            Assertion.AssertNotNull(referenceCamera);
            Assertion.AssertNotNull(textContainer);
            Assertion.AssertNotEmpty(openSignal);
            Assertion.AssertNotEmpty(closeSignal);
            Assertion.AssertNotNull(wholeScreenRect);
            Assertion.Assert(targetAspectRatio > 0);

            cachedTransform = transform;
            cachedRectTransform = GetComponent<RectTransform>();

            // Hidden from the start, so nothing shows until the first Open signal.
            Hide();

            // Example: a 1366 by 1024 rect at 16/9 gives a visibleHeight of 768.375 and a
            // bottomSpace of 255.625, so bottomPosition is about 127.8.
            float visibleHeight = wholeScreenRect.rect.width / targetAspectRatio;
            float bottomSpace = wholeScreenRect.rect.height - visibleHeight;

            // A rect as wide or wider than the target ratio gives bottomSpace <= 0, and
            // bottomPosition keeps its default of 0.
            if (bottomSpace > 0)
                bottomPosition = bottomSpace *0.5f;

            // These listeners are registered here and removed in OnDestroy with the same method
            // groups, so no listener outlives the object.
            GameSignals.GetSignal(openSignal).AddListener(Open);
            GameSignals.GetSignal(closeSignal).AddListener(Close);
        }

        private void OnDestroy() {
            GameSignals.GetSignal(openSignal).RemoveListener(Open);
            GameSignals.GetSignal(closeSignal).RemoveListener(Close);
        }

        private void Update() {
            if (displayRoot.activeSelf) {
                Vector3 mousePosition = Input.mousePosition;
                Vector3 offset = new Vector3(textContainerOffset, 0);
                Vector2 pivot = new Vector2(0, 1);
                // The default pivot is top-left, so the box hangs right of and below the cursor.
                // Example: with the mouse at x 1200, a 200-wide box and an offset of 20, 1420 >
                // 1366, so the box flips to the cursor's left.
                if (mousePosition.x + textContainer.rect.width + textContainerOffset > Screen.width) {
                    pivot.x = 1;
                    offset.x = -textContainerOffset;
                }

                // If the box's bottom edge would fall below bottomPosition, a pivot y of 0 places
                // it above the cursor.
                if (mousePosition.y - textContainer.rect.height < bottomPosition) {
                    pivot.y = 0;
                }

                textContainer.pivot = pivot;
                textContainer.anchoredPosition3D = offset;

                // z is zeroed after the camera conversion, so the element stays on the z = 0
                // plane.
                Vector3 worldPosition = referenceCamera.ScreenToWorldPoint(mousePosition);
                worldPosition.z = 0;
                cachedTransform.position = worldPosition;
            }
        }

        /// <summary>
        /// Hides the display.
        /// </summary>
        private void Hide() {
            displayRoot.SetActive(false);
        }

        /// <summary>
        /// Shows the indicator display.
        /// </summary>
        private void Show() {
            displayRoot.SetActive(true);
        }

        /// <summary>
        /// Opens this context sensitive UI element and displays associated information.
        /// </summary>
        private void Open(ISignalParameters parameters) {
            // The cast throws InvalidCastException if the TextId value is not a string.
            string textId = (string)parameters.GetParameter("TextId");
            string explicitText = parameters.HasParameter("ExplicitText")
                ? parameters.GetParameter("ExplicitText") as string
                : null;
            
            // With no text at all, nothing is shown and openCount is not raised, but a later Close
            // still lowers it, floored at zero.
            if (string.IsNullOrEmpty(textId) && string.IsNullOrEmpty(explicitText)) {
                return;
            }
            
            // Explicit text takes precedence over the localized text ID.
            if (!string.IsNullOrEmpty(explicitText)) {
                label.text = explicitText;
            }
            else {
                label.text = ResolveText(textId);
            }

            // This is a raw screen position; the next Update replaces it with the camera's world
            // point.
            cachedTransform.position = Input.mousePosition;
            Show();
            ++openCount;
        }

        /// <summary>
        /// An empty ID returns an empty string without a localization lookup.
        /// </summary>
        private static string ResolveText(string textId) {
            if (string.IsNullOrEmpty(textId)) {
                return string.Empty;
            }
            
            return LocalizationCenter.GetTranslation(textId);
        }

        /// <summary>
        /// Closes this context sensitive UI element and hides the associated information.
        /// </summary>
        private void Close(ISignalParameters parameters) {
            --openCount;

            // The floor keeps extra closes from building up a debt, so the next single Open and
            // Close pair still hides the label.
            if (openCount < 0) {
                openCount = 0;
            }
            
            if (closeByOpenCount) {
                if (openCount <= 0) {
                    Hide();
                }
            }
            else {
                Hide();
            }
        }
    }
}
