using System;
using Common;
using UnityEngine;

namespace Game
{
    /// <summary>
    /// The button part of a notification in the notification centre. Init gives it what to do when the
    /// player opens it (show the details window) and when the player dismisses it (remove the notification);
    /// the button's click calls Open(), its dismiss button calls Remove(). Begin() shows the button.
    /// </summary>
    public class NotificationOpenerBehaviour : MonoBehaviour
    {
        private Action showDetails;
        private Action removeNotification;

        public void Init(Action showDetails, Action removeNotification)
        {
            Assertion.AssertNotNull(showDetails);
            Assertion.AssertNotNull(removeNotification);

            this.showDetails = showDetails;
            this.removeNotification = removeNotification;
        }

        public void Begin()
        {
            gameObject.SetActive(true);
        }

        public void Open()
        {
            showDetails();
        }

        public void Remove()
        {
            removeNotification();
        }
    }
}
