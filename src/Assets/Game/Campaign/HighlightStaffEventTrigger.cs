/*
 * Turns pointer hover and UI selection events into highlight and unhighlight calls on a staff
 * token view. Assigning Staff looks up the matching StaffTokenView through the
 * "ResolveStaffTokenView" query and at once applies the current highlight flag. Each event handler
 * does nothing until a staff has been assigned. The enter and select events set the flag, exit and
 * deselect clear it, and all four push the result through UpdateView.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using Common.Query;

namespace Game
{
    internal class HighlightStaffEventTrigger : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler,
        ISelectHandler, IDeselectHandler
    {
        private StaffViewModel staff;

        private StaffTokenView staffView;

        private bool highlight;

        public StaffViewModel Staff
        {
            get
            {
                return this.staff;
            }

            set
            {
                this.staff = value;
                // The token view is found by query, not by a serialized reference, so this trigger
                // can be pointed at any staff after it is built.
                IQueryRequest request = QuerySystem.Start("ResolveStaffTokenView");
                request.AddParameter("StaffViewModel", this.staff);
                this.staffView = QuerySystem.Complete<StaffTokenView>(request);
                Assertion.AssertNotNull(this.staffView);
                // The current highlight flag is applied straight away, so a staff assigned while
                // the pointer is already inside shows as highlighted.
                this.UpdateView();
            }
        }

        public void OnPointerEnter (PointerEventData eventData)
        {
            if(this.staff == null)
            {
                return;
            }
            this.highlight = true;
            this.UpdateView();
        }

        public void OnPointerExit (PointerEventData eventData)
        {
            if(Staff == null)
            {
                return;
            }
            this.highlight = false;
            this.UpdateView();
        }

        public void OnSelect (BaseEventData eventData)
        {
            if(this.staff == null)
            {
                return;
            }
            this.highlight = true;
            this.UpdateView();
        }

        public void OnDeselect (BaseEventData eventData)
        {
            if(this.staff == null)
            {
                return;
            }
            this.highlight = false;
            this.UpdateView();
        }

        private void UpdateView ()
        {
            // Guards the window before Staff is first set, when no token view has been resolved
            // yet.
            if(this.staffView == null)
            {
                return;
            }
            if(this.highlight == true)
            {
                this.staffView.Highlight();
            }
            else
            {
                this.staffView.Unhighlight();
            }
        } 
    }
}
