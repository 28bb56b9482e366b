/*
 * List row that shows an event's id, translated header and translated text, and on Load asks for
 * that event to be loaded by dispatching LOAD_EVENT with its id.
 */
using Common.Signal;
using UnityEngine;
using UnityEngine.UI;

namespace Game
{

	/// <summary>
	/// Row showing an event's id, header and text.
	/// </summary>
	class EventRowEntry : MonoBehaviour
	{
		[SerializeField]
		private Text eventIdLabel;

		[SerializeField]
		private Text eventHeaderLabel;

		[SerializeField]
		private Text eventTextLabel;

		private EventData eventData;

		private void Awake ()
		{
			Assertion.AssertNotNull (this.eventIdLabel);
			Assertion.AssertNotNull (this.eventHeaderLabel);
			Assertion.AssertNotNull (this.eventTextLabel);
		}

		public void Init(EventData eventData)
		{
			this.eventData = eventData;
			this.eventIdLabel.text = eventData.EventId;
			this.eventHeaderLabel.text = LocalizationCenter.GetTranslation ("Events/" + eventData.Header);

			// Only the body text falls back to a warning when no translation is found; the header
			// is shown as returned.
			string text = LocalizationCenter.GetTranslation ("Events/" + eventData.Text);

			if (string.IsNullOrEmpty (text))
			{
				text = "Warning: Event is not using localization system or i2Languages entry was not found.";
			}

			this.eventTextLabel.text = text;
		}

		/// <summary>
		/// Requires Init first, since eventData is only set there.
		/// </summary>
		public void Load()
		{
			Signal signal = GameSignals.LOAD_EVENT;
			// LOAD_EVENT is a shared signal object, so earlier parameters are cleared before this
			// row's EventId is added.
			signal.ClearParameters ();
			signal.AddParameter ("EventId", this.eventData.EventId);
			signal.Dispatch ();
		}

		public string EventId
		{
			get { return this.eventData.EventId; }

		}

		public string Header 
		{
			// Translated again on each read rather than stored from Init.
			get { return LocalizationCenter.GetTranslation ("Events/" + eventData.Header); }
		}

		public string Text
		{
			get { return LocalizationCenter.GetTranslation ("Events/" + eventData.Text); }
		}
	}
}
