/*
 * Holds one character's serialized, read-only setup data: name, avatar, story key, achievement
 * unlock settings and starting trait, flaw and action ids. Only Story is transformed when read.
 * The others return the stored field as is.
 */
using Common;
using UnityEngine;

namespace Game
{
	[System.Serializable]
	public class CharacterStaticData : Identifiable
	{
		[SerializeField]
		private string id;

		public string Id
		{
			get { return id; }
		}

		[SerializeField]
		private string name;

		public string Name
		{
			get { return name; }
		}

		[SerializeField]
		private string characterAvatar;

		public string CharacterAvatar
		{
			get { return characterAvatar; }
		}

		[SerializeField]
		private string story;

		public string Story
		{
			// The stored story value is only the tail of a translation key, so a story value of X
			// is looked up as CandidateStory/X on every read.
			get { return LocalizationCenter.GetTranslation("CandidateStory/" + story); }
		}

		[SerializeField]
		private bool isUnlockedWithAchievement;

		public bool IsUnlockedWithAchievement
		{
			get { return isUnlockedWithAchievement; }
		}

		[SerializeField]
		private string achievementName;

		public string AchievementName
		{
			get { return achievementName; }
		}

		[SerializeField]
		private string startingTraitId;

		public string StartingTraitId
		{
			get { return startingTraitId; }
		}

		[SerializeField]
		private string startingFlawId;

		public string StartingFlawId
		{
			get { return startingFlawId; }
		}
		
		[SerializeField]
		private string startingAction;

		public string StartingAction
		{
			get { return startingAction; }
		}
	}
}
