/*
 * Fills a small avatar image and its hover text from either a live staff member or a staff type.
 * The staff overload uses the staff's own avatar and shows its name with the translated type. The
 * type overload looks up static staff data by type id, takes the avatar at the candidate index and
 * shows only the translated type.
 */
using UnityEngine;
using UnityEngine.UI;
using Common;
using Common.Query;

namespace Game
{
    internal class StaffPortraitDisplay : MonoBehaviour
    {
        [SerializeField]
        private Image avatar;

        [SerializeField]
        private HoverTextDispatcher hover;

        private void Awake()
        {
            Assertion.AssertNotNull(avatar);
            Assertion.AssertNotNull(hover);
        }

        public void UpdateDisplay(StaffViewModel staff)
        {
            // A null staff is rejected here, before any of its members are read.
            Assertion.AssertNotNull(staff);
            this.avatar.sprite = SpritePool.ResolveSprite("GetSmallCharacterAvatarSprite", staff.CharacterAvatar);
            // For example, a staff named Ana of type Rally would show "Ana (" plus the translation
            // of "StaffType/Rally" plus ")".
            this.hover.ExplicitText = string.Format("{0} ({1})", staff.Name, LocalizationCenter.GetTranslation("StaffType/" + staff.Type.ToString()));
        }

        public void UpdateDisplay (StaffType type, int candidateIndex)
        {
            IQueryRequest request = QuerySystem.Start("GetStaffStaticData");
            request.AddParameter("Id", type.ToString());
            StaffStaticData candidateData = QuerySystem.Complete<StaffStaticData>(request);
            // The candidate index picks which of the type's avatars is shown, so each candidate
            // gets its own portrait for the same staff type.
            this.avatar.sprite = SpritePool.ResolveSprite("GetSmallCharacterAvatarSprite", candidateData.GetCharacterAvatarAt(candidateIndex));
            this.hover.ExplicitText = LocalizationCenter.GetTranslation("StaffType/" + type.ToString());
        }
    }
}
