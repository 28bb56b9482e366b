using System;
using System.Collections.Generic;
using Common;
using Common.Query;
using UnityEngine;

namespace Game
{
	/// <summary>
	/// The game's named theme colors (e.g. "Candidate1Color", "Candidate2Color"), set in the inspector and
	/// served by the query GetThemeColor (parameter "Name").
	/// </summary>
	public class GameTheme : MonoBehaviour
	{
		[Serializable]
		public class ThemeColorEntry
		{
			public string name;
			public Color color;
		}

		[SerializeField]
		private ThemeColorEntry[] colors;

		private readonly Dictionary<string, Color> colorMap = new Dictionary<string, Color>();

		private void Awake()
		{
			for (int i = 0; i < colors.Length; i++)
			{
				colorMap[colors[i].name] = colors[i].color;
			}

			QuerySystem.RegisterResolver(QueryIds.GET_THEME_COLOR, (request, result) =>
			{
				string name = (string)request.GetParameter("Name");
				Color color;
				Assertion.Assert(colorMap.TryGetValue(name, out color), "Unknown theme color: " + name);
				result.Set(color);
			});
		}

		private void OnDestroy()
		{
			QuerySystem.RemoveResolver(QueryIds.GET_THEME_COLOR);
		}

		public static Color GetThemeColor(string name)
		{
			IQueryRequest request = QuerySystem.Start(QueryIds.GET_THEME_COLOR);
			request.AddParameter("Name", name);
			return QuerySystem.Complete<Color>(request);
		}

		/// <summary>
		/// The color of the candidate: Candidate1Color for the first, Candidate2Color for the second.
		/// </summary>
		public static Color ResolveThemeColor(CandidateViewModel candidate)
		{
			return GetThemeColor(candidate.ManagerIndex == 0 ? "Candidate1Color" : "Candidate2Color");
		}
	}
}
