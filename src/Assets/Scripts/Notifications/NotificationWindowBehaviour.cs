using System;
using Common;
using Common.Signal;
using UnityEngine;

namespace Game
{
    /// <summary>
    /// The window part of a notification: Show() opens the details window (then runs the action given to Init,
    /// e.g. to animate the changes), Hide() closes it. The window's close button calls Hide(); the window also
    /// closes on its hide signal (e.g. "HideLeadingNotificationDetails").
    /// </summary>
    public class NotificationWindowBehaviour : MonoBehaviour
    {
        [SerializeField]
        private GameObject windowRoot;

        [SerializeField]
        private string hideSignal;

        private Action onShown;

        private void Awake()
        {
            Assertion.AssertNotNull(windowRoot);
            windowRoot.SetActive(false);

            if (!string.IsNullOrEmpty(hideSignal))
            {
                GameSignals.GetSignal(hideSignal).AddListener(Hide);
            }
        }

        private void OnDestroy()
        {
            if (!string.IsNullOrEmpty(hideSignal))
            {
                GameSignals.GetSignal(hideSignal).RemoveListener(Hide);
            }
        }

        public void Init(Action onShown)
        {
            this.onShown = onShown;
        }

        public void Show()
        {
            windowRoot.SetActive(true);

            if (onShown != null)
            {
                onShown();
            }
        }

        public void Hide()
        {
            windowRoot.SetActive(false);
        }

        private void Hide(ISignalParameters parameters)
        {
            Hide();
        }
    }
}
