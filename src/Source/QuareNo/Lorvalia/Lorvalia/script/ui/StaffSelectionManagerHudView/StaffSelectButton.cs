/*
 * One button in the staff selection row, bound to a single staff model. SetStaff fills the icon,
 * the optional name text and the colour of the name tag, then refreshes the disabled overlay.
 * Select switches off active action toggles and broadcasts this staff as selected. The overlay is
 * also refreshed whenever the parameterless actions-panel signal fires.
 */
using Common;
using Common.Signal;
using UnityEngine;
using UnityEngine.UI;

namespace Game
{
    public class StaffSelectButton : MonoBehaviour
    {
        [SerializeField] private StaffSelectionManagerHudView staffSelectionHudView;
        [SerializeField] private IconDisplay iconDisplay;
        [SerializeField] private StaffViewModel staffViewModel;
        [SerializeField] private Button button;
        [SerializeField] private Image disabledIcon;
        [SerializeField] private Text staffName;
        [SerializeField] private Image nameTag;
        [SerializeField] private Sprite blueTag;
        [SerializeField] private Sprite redTag;
        [SerializeField] private HoverTextDispatcher hover;
        private HighlightStaffEventTrigger highlightTrigger;

        public StaffViewModel Staff
        {
            get
            {
                return staffViewModel;
            }
        }

        public bool Interactable
        {
            get
            {
                // With no Button assigned, the getter reports false and the setter does nothing.
                return button == null ? false : button.interactable;
            }
            set
            {
                if (button != null)
                {
                    button.interactable = value;
                }
            }
        }

        private void Awake()
        {
            // The highlight trigger is optional; SetStaff forwards the staff only when one is
            // attached.
            highlightTrigger = GetComponent<HighlightStaffEventTrigger>();
            Assertion.AssertNotNull(nameTag);
            Assertion.AssertNotNull(blueTag);
            Assertion.AssertNotNull(redTag);
            GameSignals.OPEN_ACTIONS_PANEL_NO_PARAMETERS.AddListener(OnOpenActionsPanel);
        }

        private void OnDestroy()
        {
            GameSignals.OPEN_ACTIONS_PANEL_NO_PARAMETERS.RemoveListener(OnOpenActionsPanel);
        }

        public void Select()
        {
            // Action toggles are switched off before the new selection goes out. The signal object
            // is a shared field, so earlier parameters are cleared before this staff is added.
            GameSignals.TOGGLE_OFF_ALL_ACTIONS.Dispatch();
            Signal signalSelectStaff = GameSignals.SELECT_STAFF;
            signalSelectStaff.ClearParameters();
            signalSelectStaff.AddParameter("StaffViewModel", staffViewModel);
            signalSelectStaff.Dispatch();
        }

        public void SetStaff(StaffViewModel staff)
        {
            staffViewModel = staff;
            if (highlightTrigger != null)
            {
                highlightTrigger.Staff = staff;
            }
            iconDisplay.UpdateDisplay(staff.CharacterAvatar);

            if (staffName != null)
            {
                staffName.text = staff.Name;
            }
            // Staff of the first candidate get the blue tag, and the other candidate's staff get
            // the red one.
            nameTag.sprite = staff.ParentCandidate.IsFirstCandidate() ? blueTag : redTag;

            OnSelectStaff();
        }

        private void OnOpenActionsPanel(ISignalParameters parameters)
        {
            OnSelectStaff();
        }

        private void OnSelectStaff()
        {
            // There is nothing to update before SetStaff has run or when no overlay image is
            // assigned.
            if (disabledIcon == null || staffViewModel == null)
            {
                return;
            }

            StaffViewModel staff = staffViewModel;
            // The overlay shows when the staff cannot act or is terrorized; either one is enough.
            disabledIcon.enabled = !staff.CanExecuteActions() || staff.Terrorized;
        }
    }
}
