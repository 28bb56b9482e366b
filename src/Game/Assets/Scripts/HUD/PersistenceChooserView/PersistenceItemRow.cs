/*
 * Drives one row of a save-file list. UpdateDisplay stores the row's index and file name, shows
 * the name and tints the toggle so that rows alternate in color. Select broadcasts the stored name
 * and index on the shared SELECT_SAVE_SLOT signal. Recycle returns the row by killing the
 * SwarmItem on the same GameObject, which Awake caches.
 */
using Common;
using UnityEngine;
using UnityEngine.UI;

namespace Game
{
    /// <remarks>
    /// Uses SwarmManager.
    /// </remarks>
    internal class PersistenceItemRow : MonoBehaviour
    {
        [SerializeField]
        private GameObject rootView = null;

        [SerializeField] 
        private Toggle toggle = null;

        [SerializeField] 
        private Image backgroundImage = null;

        [SerializeField]
        private Text fileNameLabel = null;

        /// <summary>
        /// Set by UpdateDisplay and sent with SELECT_SAVE_SLOT.
        /// </summary>
        public int index;
        public string fileName;

        private static Color32 PRIMARY_COLOR = new Color32(219, 222, 255, 255);
        private static Color32 ALTERNATE_COLOR = new Color32(230, 236, 255, 255);

        private SwarmItem swarmItem;

        #region Initialization

        private void Awake()
        {
            Assertion.AssertNotNull(backgroundImage);
            Assertion.AssertNotNull(fileNameLabel);
            swarmItem = GetComponent<SwarmItem>();
        }

        #endregion      	
  
        public void UpdateDisplay(int index, string fileName)
        {
            this.index = index;
            this.fileName = fileName;
            fileNameLabel.text = fileName;
            // ColorBlock is a struct, so it is copied, changed and assigned back for the toggle to
            // pick up the new color.
            var colors = toggle.colors;
            // Even indices get PRIMARY_COLOR and odd ones ALTERNATE_COLOR; for example, rows 0, 1
            // and 2 are primary, alternate and primary.
            colors.normalColor = index%2 == 0 ? PRIMARY_COLOR : ALTERNATE_COLOR;
            toggle.colors = colors;

        }

        public void Show()
        {
            rootView.Activate();
        }

        public void Hide()
        {
            rootView.Deactivate();
        }

        public void Recycle()
        {
            swarmItem.Kill();
        }

        public void Select(bool flag)
        {
            var signal = GameSignals.SELECT_SAVE_SLOT;
            // The signal object is shared, so parameters left from an earlier dispatch are cleared
            // before Name and Index are added.
            signal.ClearParameters();
            signal.AddParameter("Name", fileName);
            signal.AddParameter("Index", index);
            signal.Dispatch();
        }
    }
}
