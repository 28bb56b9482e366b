using UnityEngine;

using Common.Signal;

namespace Game
{
	/// <summary>
	/// Behaviour that dispatches hover text signals. Works on dispached signal.
	/// </summary>
	internal class HoverTextDispatcher : MonoBehaviour
	{
		/// <summary>
		/// ID of the text to display on the hover panel.
		/// </summary>
		[Tooltip("ID of the text to display on the hover panel.")]
		[SerializeField]
		private string textId;

		/// <summary>
		/// Instead of using Text ID, an explicit text may be set instead. This
		/// has more precedence over Text ID.
		/// </summary>
		[Tooltip("Instead of using Text ID, an explicit text may be set instead. This has more precedence over Text ID.")]
		[SerializeField]
		private string explicitText;

		/// <summary>
		/// The signal that raises to open the hover text with given parameters.
		/// </summary>
		[SerializeField]
		private string openSignalName = "OpenHoverText";

		/// <summary>
		/// The signal that raises to close the hover text.
		/// </summary>
		[SerializeField]
		private string closeSignalName = "CloseHoverText";

		/// <summary>
		/// These match the default serialized names. Short mode switches to these constants, not to
		/// whatever names were serialized.
		/// </summary>
		private static readonly string SHORT_OPEN_SIGNAL_NAME = "OpenHoverText";
		private static readonly string SHORT_CLOSE_SIGNAL_NAME = "CloseHoverText";
		private static readonly string LONG_OPEN_SIGNAL_NAME = "OpenLongHoverText";
		private static readonly string LONG_CLOSE_SIGNAL_NAME = "CloseLongHoverText";

		/// <summary>
		/// The signal that is actually dispatched.
		/// </summary>
		private Signal openSignal;
		private Signal closeSignal;

		/// <summary>
		/// Flag if the mode was set using a command.
		/// </summary>
		private bool isSetProgrammatically;

		/// <summary>
		/// Flag if the long mode is set or active.
		/// </summary>
		private bool isLongMode;

		/// <summary>
		/// Prepares the behaviour before execution.
		/// </summary>
		private void Awake()
		{
			Assertion.AssertNotEmpty(openSignalName);
			Assertion.AssertNotEmpty(closeSignalName);

			// Serialized names apply until one of the toggle methods replaces these signals.
			openSignal = GameSignals.GetSignal(openSignalName);
			closeSignal = GameSignals.GetSignal(closeSignalName);
		}

		/// <summary>
		/// Opens the panel.
		/// </summary>
		public void OnEnter()
		{
			// Every dispatcher using the same name shares this signal, so leftover parameters must
			// be cleared first.
			openSignal.ClearParameters();
			openSignal.AddParameter("TextId", TextId);
			// Always an explicit string, empty when unset; a non-empty value takes precedence over
			// TextId at the receiver.
			openSignal.AddParameter("ExplicitText", ExplicitText);
			openSignal.Dispatch();
		}

		/// <summary>
		/// Closes the panel.
		/// </summary>
		public void OnExit()
		{
			closeSignal.Dispatch();
		}

		#region ### ACCESSING PROPERTIES ###

		/// <summary>
		/// Gets or sets the text identifier.
		/// </summary>
		/// <value>The text identifier.</value>
		public string TextId
		{
			get { return textId; }
			set { textId = value; }
		}

		/// <summary>
		/// Instead of using Text ID, an explicit text may be set instead. This
		/// has more precedence over Text ID.
		/// </summary>
		public string ExplicitText
		{
			get
			{
				// Whitespace-only text trims to empty, so it falls back to TextId.
				return string.IsNullOrEmpty(explicitText) ? string.Empty : explicitText.Trim();
			}
			set
			{
				explicitText = value;
			}
		}

		/// <summary>
		/// Sets the long mode for this instance of dispatcher.
		/// </summary>
		public void ToggleLongMode()
		{
			// Repeat calls are no-ops, but the first call always switches, even if the serialized
			// names were already the long ones.
			if (isSetProgrammatically && isLongMode)
			{
				return;
			}

			isSetProgrammatically = true;
			isLongMode = true;

			openSignal = GameSignals.GetSignal(LONG_OPEN_SIGNAL_NAME);
			closeSignal = GameSignals.GetSignal(LONG_CLOSE_SIGNAL_NAME);
		}

		/// <summary>
		/// Sets the short mode for this instance of dispatcher.
		/// </summary>
		public void ToggleShortMode()
		{
			if (isSetProgrammatically && !isLongMode)
			{
				return;
			}

			isSetProgrammatically = true;
			isLongMode = false;

			openSignal = GameSignals.GetSignal(SHORT_OPEN_SIGNAL_NAME);
			closeSignal = GameSignals.GetSignal(SHORT_CLOSE_SIGNAL_NAME);
		}

		/// <summary>
		/// Gets the flag if the mode was set using a command.
		/// </summary>
		/// <value>If set programmatically</value>
		public bool IsSetProgrammatically
		{	
			get { return isSetProgrammatically; }
		}

		/// <summary>
		/// Gets if the long mode is set or active.
		/// </summary>
		/// <value>If long mode is active</value>
		public bool IsLongMode
		{	
			// Reports false until a toggle has run, whatever names were serialized.
			get { return isSetProgrammatically ? isLongMode : false; }
		}

		#endregion ### ACCESSING PROPERTIES ### 
	}
}
