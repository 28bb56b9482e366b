/*
 * Sets the staff status panel's text when the open signal arrives, stating why a staff member
 * cannot act. The requester is read either as a token view or as a view model. The matching
 * translation is then formatted with the staff name as its argument.
 */
using UnityEngine;
using UnityEngine.UI;

using Common.Signal;

namespace Game {

    internal class StaffStatusPanel : MonoBehaviour {

        [SerializeField]
        private Text statusLabel;

        private Transform cachedTransform;

        private const string IS_TERRIFIED = "IsTerrified";
        private const string HAS_FINISHED_TURN = "HasFinishedTurn";
        
        private void Awake() {
            Assertion.AssertNotNull(statusLabel);

            cachedTransform = transform;

            GameSignals.OPEN_STAFF_STATUS_PANEL.AddListener(OnOpen);
        }

        private void OnDestroy() {
            GameSignals.OPEN_STAFF_STATUS_PANEL.RemoveListener(OnOpen);
        }

        private void OnOpen(ISignalParameters parameters) {
            // A token view takes precedence when both parameters are present.
            if (parameters.HasParameter("StaffTokenViewRequester")) {
                var view = (StaffTokenView)parameters.GetParameter("StaffTokenViewRequester");

                // Being terrified is checked before having finished the turn, so a terrified staff
                // member who also cannot act shows only the terrified message. When neither holds,
                // the label keeps its previous text.
                if (view.IsTerrified( )) {
                    statusLabel.text = string.Format(LocalizationCenter.GetTranslation(IS_TERRIFIED), view.Staff.Name);
                }
                else if (!view.CanExecuteActions( )) {
                    statusLabel.text = string.Format(LocalizationCenter.GetTranslation(HAS_FINISHED_TURN), view.Staff.Name);
                }
            }
            else if (parameters.HasParameter("StaffViewModel")) {
                var viewModel = (StaffViewModel)parameters.GetParameter("StaffViewModel");

                // Same order of checks as the token case, read from the view model's flags.
                if (viewModel.Terrorized) {
                    statusLabel.text = string.Format(LocalizationCenter.GetTranslation(IS_TERRIFIED), viewModel.Name);
                }
                else if (!viewModel.CanExecuteActions( )) {
                    statusLabel.text = string.Format(LocalizationCenter.GetTranslation(HAS_FINISHED_TURN), viewModel.Name);
                }
            }
        }
    }

}
