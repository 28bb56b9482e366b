/*
 * Publishes this pool of character data to the query system under three resolver names: one finds
 * an entry by id, one returns a random entry and one returns all entries. Each resolver is
 * registered after the base Awake and removed by the same name in OnDestroy.
 */
using Common.Query;
using UnityEngine;

namespace Game
{
	public class CharacterStaticDataPool : DataClassPool<CharacterStaticData>
	{
		public override void Awake()
		{
			base.Awake();

			QuerySystem.RegisterResolver("GetCharacterStaticData",
				(request, result) =>
				{
					// The Id parameter is cast straight to string, so callers must pass a string
					// under that name.
					var id = (string) request.GetParameter("Id");
					result.Set(Find(id));
				});

			QuerySystem.RegisterResolver("GetRandomCharacterStaticData",
				(request, result) =>
				{
					// Random.Range with int arguments excludes the upper bound, so with Count 3
					// the index is 0, 1 or 2.
					int randomIndex = Random.Range(0, Count);
					result.Set(GetAt(randomIndex));
				});

			QuerySystem.RegisterResolver("GetAllCharacterStaticData", (request, result) => result.Set(GetAll()));
		}

		private void OnDestroy()
		{
			QuerySystem.RemoveResolver("GetCharacterStaticData");
			QuerySystem.RemoveResolver("GetRandomCharacterStaticData");
			QuerySystem.RemoveResolver("GetAllCharacterStaticData");
		}
	}
}
