/*
 * Holds one named set of districts together with its display name, population and unlock state.
 * Districts are stored by id in a ListDictionary, so they can be fetched by id or by position. The
 * unlock state is worked out once, at construction, from the achievement view models in the query
 * system.
 */
using Common;
using Common.Query;

namespace Game {
public class DistrictSetData {

   private readonly string id;
   private readonly string displayName;
   private readonly int population;
 
   // Achievement only
   private readonly bool isUnlockedWithAchievement;
   private readonly string achievementName;

	private readonly bool isUnlocked;
   private readonly ListDictionary<string,DistrictData> container;
   
	public DistrictSetData(string id, string displayName, int population, 
		                    bool isUnlockedWithAchievement,
		                    string achievementName)
	{
      this.id = id;
      this.displayName = displayName;
      this.population = population;

      this.isUnlockedWithAchievement = isUnlockedWithAchievement;
      this.achievementName = achievementName;

		// A set is unlocked by default, and only an achievement-gated set depends on the
		// achievement lookup.
		this.isUnlocked = true;
		if (this.isUnlockedWithAchievement) {
			// The achievement query runs at construction time, so its resolver must already be
			// registered when sets are built.
			this.isUnlocked = CheckAchievement(achievementName);
		}

      this.container = new ListDictionary<string,DistrictData>();  
   }

	private bool CheckAchievement(string achievementName)
	{
		bool flag = false;
		ModelCollection<AchievementViewModel> models 
			= QuerySystem.Query<ModelCollection<AchievementViewModel>>("GetAchievementViewModel");
		// The first achievement whose name matches decides the result, and if none matches the set
		// stays locked.
		foreach (AchievementViewModel model in models) {
			if (model.Name.Equals(achievementName)) {
				flag = model.IsUnlocked;
				break;
			}
		}
		return flag;
	}

   public void Add(DistrictData district)
   {
      this.container.Add(district.Id, district);
   }

   public DistrictData Get(string districtId)
   {
      // The assert message names both the set id and the missing district id.
      Assertion.Assert(this.container.ContainsKey(districtId), string.Format("Not found {0}.{1}", id, districtId));
      return this.container.GetWithKey(districtId);
   }

   public DistrictData GetAt(int index)
   {
      return this.container.GetAt(index);
   }

   public int ResolveIndex(string districtId)
   {
      // A linear scan in stored order, so the result lines up with GetAt.
      for (int i = 0; i < this.container.Count; i++) {
         DistrictData cacheDistrict = this.container.GetAt(i);
         if (cacheDistrict.Id.Equals(districtId) ) {
            return i;
         }
      }

      // An unknown id fails the assertion and returns -1.
      Assertion.Assert(false, "Can't resolve index for the specified districtId: " + districtId);
      return -1;
   }

   public int Count
   {
      get { return this.container.Count; }
   }

   public string Id
   {
      get { return this.id; }
   }

   public string DisplayName
   {
      // The stored name is treated as a localization key and translated on every read.
      get { return LocalizationCenter.GetTranslation(this.displayName); }
   }

   public int Population
   {
      get { return this.population; }
   }

   public bool IsUnlockedWithAchievement
   {
      get {return this.isUnlockedWithAchievement;}
   }   

	public bool IsUnlocked
	{
		get {return this.isUnlocked;}
	}

	public string AchievementName
	{
		get {return this.achievementName;}
	}
}
}
