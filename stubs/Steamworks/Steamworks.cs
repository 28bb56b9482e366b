// Stand-in for Steamworks.NET (Valve's Steam client API): the Steam client is not running here, so Init answers false,
// the game never restarts through Steam, and stats, achievements and the persona are out of reach.
using System.Text;

namespace Steamworks {
	public struct AppId_t {
		public uint m_AppId;

		public AppId_t(uint value) { m_AppId = value; }
	}

	public struct CGameID {
		public ulong m_GameID;

		public CGameID(AppId_t appId) { m_GameID = appId.m_AppId; }

		public static explicit operator ulong(CGameID id) { return id.m_GameID; }
	}

	public delegate void SteamAPIWarningMessageHook_t(int nSeverity, StringBuilder pchDebugText);

	// Sent by Steam once an achievement set with SetAchievement has been stored.
	public struct UserAchievementStored_t {
		public ulong m_nGameID;
		public string m_rgchAchievementName;
	}

	public static class SteamAPI {
		public static bool RestartAppIfNecessary(AppId_t unOwnAppID) { return false; }

		// Steam is not running.
		public static bool Init() { return false; }

		public static void Shutdown() { }

		// Steam's callbacks come from the client; without one there is nothing to dispatch.
		public static void RunCallbacks() { }
	}

	// Steamworks.NET's checks of its own build; this build is always consistent with itself.
	public static class Packsize {
		public static bool Test() { return true; }
	}

	public static class DllCheck {
		public static bool Test() { return true; }
	}

	public static class SteamClient {
		// The warnings come from the Steam client; without one there are none to pass on.
		public static void SetWarningMessageHook(SteamAPIWarningMessageHook_t pFunction) { }
	}

	public static class SteamUtils {
		// The app id comes from the Steam client; without it there is none (0).
		public static AppId_t GetAppID() { return new AppId_t(0); }
	}

	public static class SteamFriends {
		public static string GetPersonaName() { return string.Empty; }
	}

	public static class SteamUserStats {
		public static bool GetAchievement(string pchName, out bool pbAchieved) {
			pbAchieved = false;
			return false;
		}

		public static bool SetAchievement(string pchName) { return false; }

		public static bool StoreStats() { return false; }
	}

	// A registration for the Steam callback T; without the Steam client none is ever sent.
	public sealed class Callback<T> {
		public delegate void DispatchDelegate(T param);

		Callback() { }

		/// <summary>
		/// func is ignored here; in Steamworks.NET, Create registers it to be called for each T
		/// from RunCallbacks.
		/// </summary>
		public static Callback<T> Create(DispatchDelegate func) { return new Callback<T>(); }
	}
}
