using UnityEngine;

using Common.Signal;

using Candlelight.UI;

namespace Game
{
	/// <summary>
	/// Hyper text hover dispatcher.
	/// </summary>
	internal class HyperTextHoverDispatcher : MonoBehaviour
	{
		/// <summary>
		/// The signal that raises to open the hover text with given parameters.
		/// </summary>
		[SerializeField]
		private string openSignalName;

		/// <summary>
		/// The signal that raises to close the hover text.
		/// </summary>
		[SerializeField]
		private string closeSignalName;

		/// <summary>
		/// The signal that is actually dispatched.
		/// </summary>
		private Signal openSignal;
		private Signal closeSignal;

		/// <summary>
		/// Prepares the behaviour before execution.
		/// </summary>
		private void Awake()
		{
			Assertion.AssertNotEmpty(openSignalName);
			Assertion.AssertNotEmpty(closeSignalName);

			openSignal = GameSignals.GetSignal(openSignalName);
			closeSignal = GameSignals.GetSignal(closeSignalName);
		}

		/// <summary>
		/// Opens the panel.
		/// </summary>
		/// <param name="source">The hypertext source of the event.</param>
		/// <param name="linkInfo">Information of the link.</param>
		public void OnEnter(HyperText source, HyperText.LinkInfo linkInfo)
		{
			// The signal is shared, so it is cleared before new parameters are added.
			openSignal.ClearParameters();
			// The link name serves as the text ID, and the null explicit text makes the receiver
			// resolve the text through localization.
			openSignal.AddParameter("TextId", linkInfo.Name);
			openSignal.AddParameter("ExplicitText", null);
			openSignal.Dispatch();
		}

		/// <summary>
		/// Closes the panel.
		/// </summary>
		/// <param name="source">The hypertext source of the event.</param>
		/// <param name="linkInfo">Information of the link.</param>
		public void OnExit(HyperText source, HyperText.LinkInfo linkInfo)
		{
			closeSignal.Dispatch();
		}
	}
}
