/*
 * Quits the application whenever QUIT_APPLICATION is dispatched while this object exists.
 */
using Common.Signal;

namespace Game {
// The Quit button (QUIT_APPLICATION) ends the game.
public class QuitApplicationHandler : UnityEngine.MonoBehaviour {
  private void Awake() {
    GameSignals.QUIT_APPLICATION.AddListener(Quit);
  }

  private void OnDestroy() {
    GameSignals.QUIT_APPLICATION.RemoveListener(Quit);
  }

  private void Quit(ISignalParameters parameters) {
    // In the Unity editor this call has no effect.
    UnityEngine.Application.Quit();
  }
}
}
