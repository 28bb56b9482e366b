using UnityEngine;

namespace Game {
	/// <summary>
	/// Raises signals to trigger hover texts based on the mouse is hovering
	/// over a set of boundaries.
	/// </summary>
	[RequireComponent(typeof(BoundedTouchRoutines))]
	public class BoundedTouchHoverTextTrigger : MonoBehaviour {
		/// <summary>
		/// The bounded touch routines that provides the necessary actions.
		/// </summary>
		[SerializeField]
		private BoundedTouchRoutines boundedRoutines;

		/// <summary>
		/// The dispatcher of hover text signals.
		/// </summary>
		[SerializeField]
		private HoverTextDispatcher dispatcher;

		/// <summary>
		/// Flag that the panel is opened.
		/// </summary>
		private bool open;

		/// <summary>
		/// Prepares the behaviour.
		/// </summary>
		private void Awake() {
			Assertion.AssertNotNull(boundedRoutines);
			Assertion.AssertNotNull(dispatcher);

			// Every enter dispatches an open, even if one is already showing.
			boundedRoutines.AddTouchEnterAction(() => {
				dispatcher.OnEnter();
				open = true;
			});
			boundedRoutines.AddTouchExitAction(() => {
				// A close is only sent after an enter, so open and close signals stay paired for
				// listeners that count them.
				if (open) {
					dispatcher.OnExit();
					open = false;
				}
			});
		}
	}
}
