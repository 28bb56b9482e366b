/*
 * Collects overlay UI elements sent on the ADD_DISTRICT_OVERLAY_UI signal and parents each one
 * under this object. The listener is added in Awake and removed in OnDestroy, so a destroyed
 * manager gets no further elements.
 */
using UnityEngine;
using Common.Signal;

namespace Game
{
    public class DistrictOverlayUIManager : MonoBehaviour
    {
        void Awake()
        {
            GameSignals.ADD_DISTRICT_OVERLAY_UI.AddListener(AddElement);
        }

        void OnDestroy()
        {
            GameSignals.ADD_DISTRICT_OVERLAY_UI.RemoveListener(AddElement);
        }

        void AddElement(ISignalParameters parameters)
        {
            GameObject uiElement = (GameObject)parameters.GetParameter("UiElement");
            uiElement.transform.SetParent(this.transform);
            RectTransform rectTransform = uiElement.GetComponent<RectTransform>();
            // SetParent keeps the element's world transform, which changes its local scale, so the
            // scale is reset to one to take on the overlay's scale.
            rectTransform.localScale = VectorUtils.ONE;
        }

    }
}
