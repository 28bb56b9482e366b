/*
 * Serialized, read-only description of one staff kind as set up in the editor. It holds the kind's
 * id, type, salary, sound signal names, avatar lists, description keys and bonuses, and exposes
 * them through getters and index accessors.
 */
using UnityEngine;

using System;

namespace Game {
    [Serializable]
    public class StaffStaticData {

        [SerializeField]
        private string id;

        [SerializeField]
        private StaffType type;

        [SerializeField]
        private int salary;

        [SerializeField]
        private string moveSoundSignal;

        [SerializeField]
        private string responseSoundSignal;

        [SerializeField]
        private string[] avatars;

        [SerializeField]
        private string[] characterAvatars;

        [SerializeField]
        private string abilityDescription;

        [SerializeField]
        private string shortDescription;

        [SerializeField]
        private CandidateBonusData[] bonuses;

        public string Id {
            get { return id; }
        }

        public StaffType Type {
            get { return type; }
        }

        public int Salary {
            get { return salary; }
        }

        /// <summary>
        /// Integer division by five drops the remainder: a salary of 1203 gives 240.
        /// </summary>
        public int DailySalary {
            get { return Salary / 5; }
        }

        /// <summary>
        /// Array indexing throws IndexOutOfRangeException outside the serialized avatar array, and
        /// the character avatar and bonus accessors behave the same way.
        /// </summary>
        public string GetAvatarAt(int index) {
            return avatars[index];
        }

        public string GetCharacterAvatarAt(int index) {
            return characterAvatars[index];
        }

        public string AbilityDescription {
            get { return abilityDescription; }
        }

        /// <summary>
        /// Looks up the translation under the description key prefixed with "AbilityDescription/",
        /// so the raw field holds a key rather than display text.
        /// </summary>
        public string LocalizedAbilityDescription {
            get {
                return LocalizationCenter.GetTranslation("AbilityDescription/" + abilityDescription);
            }
        }

        public string ShortDescription {
            get { return shortDescription; }
        }

        /// <summary>
        /// Valid GetBonusAt indices run from 0 to BonusCount - 1.
        /// </summary>
        public int BonusCount {
            get { return bonuses.Length; }
        }

        public string MoveSoundSignal {
            get { return moveSoundSignal; }
        }

        public string ResponseSoundSignal {
            get { return responseSoundSignal; }
        }

        public CandidateBonusData GetBonusAt(int index) {
            return bonuses[index];
        }

    }

}
