/*
 * Fills a staff summary panel with portrait, translated type, daily salary and a
 * penalties-and-bonuses text, all from the static staff data for a type. The staff overload takes
 * the avatar index from the parent candidate's ManagerIndex and the salary from the staff itself.
 * The type overload takes both from its arguments and the static data. ShowAsEmpty sets the
 * "Unknown" portrait and clears every label.
 */
using UnityEngine;
using UnityEngine.UI;
using Common.Query;
using Common;

namespace Game
{
    internal class StaffSplashDisplay : MonoBehaviour
    {
        [SerializeField]
        private IconDisplay portrait;

        [SerializeField]
        private Text staffTypeLabel;

        [SerializeField]
        private Text salaryLabel;

        [SerializeField]
        private Text bonusesLabel;

        private void Awake()
        {
            Assertion.AssertNotNull(portrait);
            Assertion.AssertNotNull(staffTypeLabel);
            Assertion.AssertNotNull(salaryLabel);
            Assertion.AssertNotNull(bonusesLabel);
        }

        public void UpdateDisplay(StaffViewModel staff)
        {
            IQueryRequest request = QuerySystem.Start("GetStaffStaticData");
            request.AddParameter("Id", staff.Type.ToString());
            StaffStaticData data = QuerySystem.Complete<StaffStaticData>(request);
            // The candidate's manager index selects the avatar variant, so each candidate's staff
            // uses that candidate's portrait.
            int candidateIndex = staff.ParentCandidate.ManagerIndex;
            this.portrait.UpdateDisplay(data.GetCharacterAvatarAt(candidateIndex));
            this.staffTypeLabel.text = LocalizationCenter.GetTranslation("StaffType/" + staff.Type.ToString());
            // The salary here comes from the live staff, which can differ from the static data's
            // DailySalary used in the type overload.
            this.salaryLabel.text = staff.DailySalary + " <a name=\"Funds\"><quad class=\"funds\"></a>";
            // This passes the same index as the portrait, so the bonuses text matches the avatar
            // being shown.
            this.bonusesLabel.text = StaffTypeSelector.ConstructPenaltiesAndBonuses(data, 0, 2, staff.ParentCandidate.ManagerIndex);
        }

        public void UpdateDisplay (StaffType type, int candidateIndex)
        {
            IQueryRequest request = QuerySystem.Start("GetStaffStaticData");
            request.AddParameter("Id", type.ToString());
            StaffStaticData data = QuerySystem.Complete<StaffStaticData>(request);
            this.portrait.UpdateDisplay(data.GetCharacterAvatarAt(candidateIndex));
            this.staffTypeLabel.text = LocalizationCenter.GetTranslation("StaffType/" + type.ToString());
            // With no staff instance, the salary comes from the static data for the type.
            this.salaryLabel.text = data.DailySalary + " <a name=\"Funds\"><quad class=\"funds\"></a>";
            this.bonusesLabel.text = StaffTypeSelector.ConstructPenaltiesAndBonuses(data, 0, 2, candidateIndex);
        }

        public void ShowAsEmpty ()
        {
            this.portrait.UpdateDisplay("Unknown");
            this.staffTypeLabel.text = string.Empty;
            this.salaryLabel.text = string.Empty;
            this.bonusesLabel.text = string.Empty;
        }
    }
}
