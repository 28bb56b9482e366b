/*
 * Lets the player browse the staff kinds for candidate setup and name the chosen one. Awake keeps
 * the static data of every type except UNSPECIFIED and shows the first. The next, previous, random
 * and Select calls move selectedIndex and redraw. Names come from a per-type name query, run
 * whenever a replace-staff, new-game or load-game signal fires, and a copy is kept to restore a
 * name the player clears. The cost line shows the daily salary and the first two bonuses, worded
 * for the candidate being set up.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using System.Text;

using Common;
using Common.Query;
using Common.Signal;

namespace Game {
    
    public class StaffTypeSelector : MonoBehaviour {

        [SerializeField]
        private CandidatesManagerViewBase candidatesManagerResolver;
        
        [SerializeField]
        private Image avatarIcon;

        [SerializeField]
        private InputField nameField;

        [SerializeField]
        private Text typeLabel;

        [SerializeField]
        private Candlelight.UI.HyperText costLabel;

        [SerializeField]
        private Text descriptionLabel;

        private List<StaffStaticData> staffList;
        /// <summary>
        /// originalNames holds the generated names, kept so that a name edited to empty can be
        /// restored. names holds the editable copies. Both are index-aligned with staffList.
        /// </summary>
        private string[] originalNames;
        private string[] names;

        private int selectedIndex;
        /// <summary>
        /// Chooses which character avatar of the selected staff is shown.
        /// </summary>
        private int candidateIndex;

        private const string GENDER = "Gender";
        private const string MALE = "Male";
        private const string FEMALE = "Female";

        private const string STAFF_TYPE = "StaffType/{0}";

        private const char SEPARATOR = ' ';

        private void Awake() {
            Assertion.AssertNotNull(candidatesManagerResolver);

            Assertion.AssertNotNull(avatarIcon);
            Assertion.AssertNotNull(nameField);
            Assertion.AssertNotNull(typeLabel);
            Assertion.AssertNotNull(costLabel);
            Assertion.AssertNotNull(descriptionLabel);

            staffList = new List<StaffStaticData>();
            var allStaff = QuerySystem.Query<StaffStaticData[]>("GetAllStaffStaticData");
            
            for (int i = 0; i < allStaff.Length; i++) {
                // UNSPECIFIED entries are skipped, so indices here do not match the full static
                // data array.
                if (allStaff[i].Type != StaffType.UNSPECIFIED) {
                    staffList.Add(allStaff[i]);
                }
            }
            
            originalNames = new string[staffList.Count];
            names = new string[staffList.Count];

            selectedIndex = 0;

            // At this point the name arrays hold no generated names yet; they are filled when one
            // of the signals below fires.
            UpdateDisplay();

            GameSignals.PROCESS_REPLACE_STAFF.AddListener(RepopulateNames);
            GameSignals.START_NEW_GAME.AddListener(RepopulateNames);
            GameSignals.LOAD_GAME.AddListener(RepopulateNames);
        }

        private void OnDestroy() {
            GameSignals.PROCESS_REPLACE_STAFF.RemoveListener(RepopulateNames);
            GameSignals.START_NEW_GAME.RemoveListener(RepopulateNames);
            GameSignals.LOAD_GAME.RemoveListener(RepopulateNames);
        }

        private void PopulateNames() {
            for (int i = 0; i < staffList.Count; i++) {
                // Runs one query per staff kind, passing its type, so each kind gets its own fresh
                // name. Both arrays are overwritten, which discards earlier edits.
                IQueryRequest request = QuerySystem.Start("GetNewNameWithProperty");
                request.AddParameter("StaffType", staffList[i].Type);

                var name = QuerySystem.Complete<string>(request);

                originalNames[i] = name;
                names[i] = name;
            }
        }

        private void RepopulateNames(ISignalParameters parameters) {
            PopulateNames();
        }

        /// <summary>
        /// Security maps to Female and every other type to Male.
        /// </summary>
        private static string ResolveGender(StaffType staffType) {
            switch (staffType) {
                case StaffType.Security:
                    return FEMALE;
                    
                default:
                    return MALE;
            }
        }

        /// <summary>
        /// Selects the first entry of the given type. If none matches, the selection and display
        /// stay unchanged.
        /// </summary>
        public void Select(StaffType staffType) {
            for (int i = 0; i < staffList.Count; i++) {
                if (staffList[i].Type == staffType) {
                    selectedIndex = i;
                    UpdateDisplay();
                    break;
                }
            }
        }

        public void UpdateDisplay() {
            var selected = SelectedStaffData;
            
            // CandidateIndex must be a valid index into the selected staff's character avatars.
            avatarIcon.sprite = SpritePool.ResolveSprite("GetCharacterAvatarSprite", selected.GetCharacterAvatarAt(CandidateIndex));
            
            nameField.text = SelectedStaffName;
            typeLabel.text = LocalizationCenter.GetTranslation(string.Format(STAFF_TYPE, selected.Type.ToString()));

            // The salary is shown as a negative daily amount followed by the funds icon markup,
            // then a bar and the first two bonuses. Example: a salary of 1000 shows "-200" before
            // the icon.
            costLabel.text = string.Format("-{0} <a name=\"Funds\"><quad class=\"funds\"></a> | {1}", selected.DailySalary.AsCommaSeparated(),
				ConstructPenaltiesAndBonuses(selected, startingIndex: 0, itemsCount: 2 ) ) ;
            
            descriptionLabel.text = selected.LocalizedAbilityDescription;
        }

        /// <summary>
        /// Joins up to itemsCount bonuses starting at startingIndex, separated by three spaces, and
        /// stops early at the end of the bonus list. Example: with three bonuses, start 0 and count
        /// 2 give bonuses 0 and 1; start 2 and count 2 give only bonus 2; start 3 gives an empty
        /// string. A candidateIndex of 0 selects the first-candidate wording.
        /// </summary>
        public static string ConstructPenaltiesAndBonuses( StaffStaticData  staffData, int startingIndex, int itemsCount, int candidateIndex) {
            StringBuilder bonusesAndPenalties = new StringBuilder( );
            bool isFirstItemInList = true;

            for (int i = 0; i < itemsCount; i++) {
                int currentIndex = startingIndex + i;
                if (currentIndex >= staffData.BonusCount) {
                    return bonusesAndPenalties.ToString( );
                }

                if (!isFirstItemInList) {
                    bonusesAndPenalties.Append( SEPARATOR ).Append( SEPARATOR ).Append( SEPARATOR );
                }

                CandidateBonusData bonusData = staffData.GetBonusAt( currentIndex );

                CandidateBonusType bonusType = CandidateBonusType.Convert( bonusData.Type );
                bonusesAndPenalties.Append(
                    bonusType.GenerateDisplay(bonusData, candidateIndex == 0) );


                isFirstItemInList = false;
            }

            return bonusesAndPenalties.ToString( );
        }

        /// <summary>
        /// Same joining as the static overload, but the first-candidate wording comes from the
        /// candidate being set up. With no manager, or no such candidate, the bonus text is empty.
        /// </summary>
        private string ConstructPenaltiesAndBonuses( StaffStaticData  staffData, int startingIndex, int itemsCount ) {
            StringBuilder bonusesAndPenalties = new StringBuilder( );
            bool isFirstItemInList = true;

            if (candidatesManagerResolver.CandidatesManager == null || candidatesManagerResolver.CandidatesManager.CandidateForSetup == null) {
                return string.Empty;
            }
		
            for (int i = 0; i < itemsCount; i++) {
                int currentIndex = startingIndex + i;
                if (currentIndex >= staffData.BonusCount) {
                    return bonusesAndPenalties.ToString( );
                }

                if (!isFirstItemInList) {
                    bonusesAndPenalties.Append( SEPARATOR ).Append( SEPARATOR ).Append( SEPARATOR );
                }

                CandidateBonusData bonusData = staffData.GetBonusAt( currentIndex );

                CandidateBonusType bonusType = CandidateBonusType.Convert( bonusData.Type );
                CandidateViewModel candidate = candidatesManagerResolver.CandidatesManager.CandidateForSetup;
                bonusesAndPenalties.Append(
                    bonusType.GenerateDisplay(bonusData, candidate.IsFirstCandidate( )) );


                isFirstItemInList = false;
            }

            return bonusesAndPenalties.ToString( );
        }

        public StaffStaticData SelectedStaffData {
            get { return staffList[selectedIndex]; }
        }

        public string SelectedStaffName {
            get { return names[selectedIndex]; }
            // Writes the edit into the per-type copy, so switching types and back keeps it until
            // names are repopulated.
            set { names[selectedIndex] = value; }
        }

        public int CandidateIndex {
            get {
                return candidateIndex;
            }
            set {
                candidateIndex = value;
            }
        }

        public void OnEndEditName() {
            // An empty or null name falls back to the generated one for that type.
            if (string.IsNullOrEmpty(SelectedStaffName)) {
                SelectedStaffName = originalNames[selectedIndex];
            }
        }

        public void SelectNextStaff() {
            // Wraps around: with four entries, index 3 moves to 0.
            selectedIndex = (selectedIndex + 1) % staffList.Count;
            UpdateDisplay();
        }

        public void SelectPreviousStaff() {
            int index = selectedIndex - 1;
            // Wraps the other way: index 0 moves to the last entry.
            selectedIndex = index < 0 ? staffList.Count - 1 : index;
            UpdateDisplay();
        }

        public void SelectRandomStaff() {
            // The upper bound is exclusive, so any entry can be picked, including the current one.
            int index = UnityEngine.Random.Range(0, staffList.Count);
            selectedIndex = index;
            UpdateDisplay();
        }
    }

}
