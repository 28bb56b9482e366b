using Common;
using Common.Signal;
using UnityEngine;
using UnityEngine.UI;

namespace Game
{
    /// <summary>
    /// The district name cell of a main info grid row. Clicking it (Select) selects the district
    /// as if it were picked on the map and closes the grid.
    /// </summary>
    public class MainInfoDistrictSelector : MonoBehaviour
    {
        [SerializeField]
        private Text nameLabel;

        private DistrictViewModel district;

        private void Awake()
        {
            Assertion.AssertNotNull(nameLabel);
        }

        public void Init(DistrictViewModel district)
        {
            this.district = district;
            nameLabel.text = district.LocalizedName;
        }

        public void Select()
        {
            Assertion.AssertNotNull(district);

            GameSignals.CLOSE_MAIN_INFO_GRID.Dispatch();

            Signal signal = GameSignals.DISTRICT_SELECTED_IN_WORLD;
            signal.ClearParameters();
            signal.AddParameter("DistrictId", district.Identifier);
            signal.Dispatch();
        }
    }
}
