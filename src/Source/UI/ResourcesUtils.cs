/*
 * Loads the avatar's win or lose sprite from Resources at the path WinLoseImages/<avatar>Win@2x or
 * WinLoseImages/<avatar>Lose@2x.
 */
using UnityEngine;

namespace Game
{
    public static class ResourcesUtils
    {
		public static Sprite ResolveWinLoseImage(string characterAvatar, bool isWinning)
		{
			string winningPosition = isWinning ? "Win" : "Lose";
			return Resources.Load<Sprite>(string.Format("WinLoseImages/{0}{1}@2x", characterAvatar, winningPosition));
		}
    }
}
