using Common.Signal;

namespace Game
{
	public static class GameSetupUtils
	{
		/// <summary>
		/// Leaves the setup for the title screen, behind the fade of a scene transition.
		/// </summary>
		public static void OpenTitleScreen()
		{
			Signal signal = GameSignals.REQUEST_SCENE_TRANSITION;
			signal.ClearParameters();
			signal.AddParameter("TransitionAction", new System.Action(TransitionToTitle));
			signal.Dispatch();
		}

		private static void TransitionToTitle()
		{
			GameSignals.CLEAR_SETUP_PANELS.Dispatch();
			GameSignals.OPEN_TITLE_SCREEN.Dispatch();
		}
	}
}
