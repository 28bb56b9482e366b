/*
 * Shows the current event of an EventsSystemViewModel as a dialog with header, text, optional
 * image, up to three choices and pooled icon and stat displays. Init must run before Open, because
 * Render reads the event through eventsSystem and Init builds the display action center. Render
 * queries EventData by the event's id, fills texts and image, hides then refills the choice
 * displays, clears the containers, runs the event's display actions and restarts the selection
 * animation. The ADD_EVENT_* handlers subscribed in Awake add entries to those containers, and
 * ShowSelectedChoice swaps in the result text and starts the after-choice animation.
 */
using UnityEngine;
using System.Text;
using System;
using Common.Signal;
using System.Linq;
using System.Collections.Generic;
using Common.Query;
using I2.Loc;
using Common;
using UnityEngine.UI;

namespace Game
{
	/// <summary>
	/// Currently only supports up to 3 choices.
	/// </summary>
	class StandardEventRenderer : EventRenderer
	{
		public const string EVENT_ICON_DISPLAY_PREFAB_NAME = "EventIconDisplay";

		[SerializeField]
		private GameObject root;
		
		[SerializeField]
		private Text header;

		[SerializeField]
		private Text eventText;

		[SerializeField]
		private LayoutElement contentAreaElement;

		[SerializeField]
		private Image eventImage;

		[SerializeField]
		private RectTransform iconsLayoutTransform;

		/// <summary>
		/// Pool the icon container takes its entries from; icons are laid out under
		/// iconsLayoutTransform.
		/// </summary>
		[SerializeField]
		private PrefabManager iconsPool;
		
		[SerializeField]
		private RectTransform displayTransform;

		[SerializeField]
		private PrefabManager displayPool;

		/// <summary>
		/// Indexed by choice position: Awake asserts there are exactly three, and UpdateChoices
		/// uses the i-th display for the i-th choice, so events are limited to three choices.
		/// </summary>
		[SerializeField]
		private ChoiceDisplay[] choiceDisplays;

		[SerializeField]
		private CanvasGroup choicesGroup;

		[SerializeField]
		private CanvasGroup continueGroup;

		/// <summary>
		/// Shared by ReplaceVariables and emptied at the start of each call, so its contents hold
		/// only until the next call.
		/// </summary>
		private readonly StringBuilder textBuilder = new StringBuilder ();

		/// <summary>
		/// Both containers are created on the first ExecuteDisplayActions, so UpdateDisplays and
		/// the Add handlers rely on Render having run at least once.
		/// </summary>
		private EventIconsContainer iconsContainer;
		private EventDisplayContainer displayContainer;
		private EventsSystemViewModel eventsSystem;
		private ChoiceSelectedBehaviour selectionBehaviour;
		private EventDisplayActionCenter displayActionCenter;

		/// <summary>
		/// Minimum heights of the content area: 470 when an image is shown, 245 when it is hidden.
		/// </summary>
		private const int WITH_IMAGE_CONTENT_HEIGHT = 470;
		private const int WITHOUT_IMAGE_CONTENT_HEIGHT = 245;

		public override void Awake ()
		{
			base.Awake ();

			Assertion.AssertNotNull (header);
			Assertion.AssertNotNull (eventText);
			Assertion.AssertNotNull (contentAreaElement);
			Assertion.AssertNotNull (eventImage);
			Assertion.AssertNotNull (iconsLayoutTransform);
			Assertion.AssertNotNull (iconsPool);
			Assertion.AssertNotNull (displayTransform);
			Assertion.AssertNotNull (displayPool);
			Assertion.Assert (choiceDisplays.Length == 3);
			Assertion.AssertNotNull (choicesGroup);
			Assertion.AssertNotNull (continueGroup);
            
			// Update calls this every frame, so it has to exist before the first Update, which is
			// why it is built here and not in Init.
			selectionBehaviour = new ChoiceSelectedBehaviour (gameObject, choicesGroup, continueGroup);

			// Starts hidden; Open is the path that renders and then shows the root.
			Hide();

			// Every listener added here is removed in OnDestroy; keep the two lists paired so
			// signals stop calling this renderer once it is destroyed.
			GameSignals.ADD_EVENT_ICON.AddListener (AddIcon);
			GameSignals.ADD_EVENT_REPUTATION_DISPLAY.AddListener (AddReputationDisplay);
			GameSignals.ADD_EVENT_CONCERN_DISPLAY.AddListener (AddConcernDisplay);
			GameSignals.ADD_EVENT_PATRON_DISPLAY.AddListener (AddPatronDisplay);
			GameSignals.ADD_EVENT_SCANDAL_DISPLAY.AddListener(AddScandalDisplay);
			GameSignals.ADD_EVENT_OPPONENT_SCANDAL_DISPLAY.AddListener(AddOpponentScandalDisplay);
			GameSignals.ADD_EVENT_FUNDS_DISPLAY.AddListener(AddFundsDisplay);
			GameSignals.ADD_EVENT_ALL_STAFF_DISPLAY.AddListener(AddAllStaffDisplay);
			GameSignals.ADD_EVENT_SINGLE_STAFF_DISPLAY.AddListener(AddSingleStaffDisplay);
			GameSignals.ADD_EVENT_COMMAND_DISPLAY.AddListener(AddCommandPointsDisplay);
		}

		private void OnDestroy ()
		{
			GameSignals.ADD_EVENT_ICON.RemoveListener (AddIcon);
			GameSignals.ADD_EVENT_REPUTATION_DISPLAY.RemoveListener (AddReputationDisplay);
			GameSignals.ADD_EVENT_CONCERN_DISPLAY.RemoveListener (AddConcernDisplay);
			GameSignals.ADD_EVENT_PATRON_DISPLAY.RemoveListener (AddPatronDisplay);
			GameSignals.ADD_EVENT_SCANDAL_DISPLAY.RemoveListener(AddScandalDisplay);
			GameSignals.ADD_EVENT_OPPONENT_SCANDAL_DISPLAY.RemoveListener(AddOpponentScandalDisplay);
			GameSignals.ADD_EVENT_FUNDS_DISPLAY.RemoveListener(AddFundsDisplay);
			GameSignals.ADD_EVENT_ALL_STAFF_DISPLAY.RemoveListener(AddAllStaffDisplay);
			GameSignals.ADD_EVENT_SINGLE_STAFF_DISPLAY.RemoveListener(AddSingleStaffDisplay);
			GameSignals.ADD_EVENT_COMMAND_DISPLAY.RemoveListener(AddCommandPointsDisplay);
		}

		private void Update ()
		{
			selectionBehaviour.Update ();
		}

		public override void Init (EventsSystemViewModel eventsSystem)
		{
			this.eventsSystem = eventsSystem;
			// Built from the events system's data center and validated once here, before any
			// Render executes display actions with it.
			this.displayActionCenter = new EventDisplayActionCenter (this.eventsSystem.DataCenter);
			this.displayActionCenter.Validate ();
		}

		public override void Render ()
		{
			EventEntryViewModel eventEntry = eventsSystem.CurrentEvent;

			// The entry supplies the id and the choice list; the texts, image, variables and
			// display actions come from this query.
			IQueryRequest request = QuerySystem.Start("GetEventData");
			request.AddParameter ("EventId", eventEntry.EventId);
			EventData eventData = QuerySystem.Complete<EventData> (request);

			UpdateHeader (eventData);
			UpdateEventText (eventData);
			UpdateImage (eventData);

			// All displays are hidden first because UpdateChoices only touches displays for the
			// entry's choices and skips choices that fail the platform requirement, which then
			// stay hidden.
			for(int i = 0; i < choiceDisplays.Length; ++i)
			{
				choiceDisplays[i].Hide();
			}

			UpdateChoices (eventData);

			ExecuteDisplayActions (eventData);

			// Restarting last returns the choices to full alpha and hides the continue group for
			// the new event.
			selectionBehaviour.Restart ();
		}

		private void UpdateImage (EventData eventData)
		{
			if (string.IsNullOrEmpty (eventData.Image))
			{
				eventImage.gameObject.Deactivate ();
				contentAreaElement.minHeight = WITHOUT_IMAGE_CONTENT_HEIGHT;
			}
			else
			{
				// The image name is trimmed and "@2x" appended, e.g. " Rally " loads
				// "EventImages/Rally@2x" from Resources.
				Sprite sprite = Resources.Load<Sprite> ("EventImages/" + eventData.Image.Trim () + "@2x");

				// A missing sprite is only logged; the layout still uses the with-image height.
				if (sprite == null)
				{
					Debug.Log ("Event sprite not found: " + eventData.Image);
				}

				eventImage.gameObject.Activate ();
				contentAreaElement.minHeight = WITH_IMAGE_CONTENT_HEIGHT;
				eventImage.sprite = sprite;
			}
		}

		public override void UpdateDisplays ()
		{
			// Refreshes displays already added; needs displayContainer from an earlier Render.
			displayContainer.UpdateDisplays ();
		}

		public override void UpdateChoices ()
		{
			// Re-queries the event definition so choices can be refreshed without a full Render.
			IQueryRequest request = QuerySystem.Start ("GetEventData");
			request.AddParameter ("EventId", this.eventsSystem.CurrentEvent.EventId);
			EventData eventData = QuerySystem.Complete<EventData> (request);

			UpdateChoices (eventData);
		}

		private void UpdateChoices (EventData eventData)
		{
			CandidateViewModel candidate = eventsSystem.ModelCenter.CandidatesManager.CurrentCandidate;
			EventEntryViewModel eventEntry = eventsSystem.CurrentEvent;

			// Loops over the entry's choices, not the displays, so choice i always goes to display
			// i.
			for(int i = 0; i < eventEntry.Choices.Count; ++i)
			{
				EventChoiceViewModel choice = eventEntry.Choices[i];

				UpdateChoiceDisplay (candidate, this.choiceDisplays[i], eventData, choice);
			}
		}

		private void UpdateChoiceDisplay(CandidateViewModel candidate, ChoiceDisplay display, EventData eventData, EventChoiceViewModel choice)
		{
			EventChoiceData choiceData = eventData.GetChoice (choice.ChoiceId);

			// A choice with a RequiredPlatform is shown only if the current candidate has that
			// issue with a value of at least MinPlatformPoints; e.g. a minimum of 3 and a value of
			// 2 returns early and the display stays hidden.
			if (!string.IsNullOrEmpty (choiceData.RequiredPlatform))
			{
				IssueViewModel issue = candidate.FindIssue (choiceData.RequiredPlatform);
				
				if (issue == null)
				{
					return;
				}

				if (issue.Value < choiceData.MinPlatformPoints)
				{
					return;
				}
			}

			display.UpdateDisplay (eventData, choice);
		}

		public static string GetLocalizedText(string termId)
		{
			// Looks up "Events/" plus the trimmed term, e.g. "Intro" becomes "Events/Intro"; with
			// no translation the raw term id is returned. termId must not be null because it is
			// trimmed.
			string result = LocalizationManager.GetTermTranslation ("Events/" + termId.Trim ());

			if (string.IsNullOrEmpty (result))
			{
				return termId;
			}

			return result;
		}

		private void UpdateHeader (EventData eventData)
		{
			string headerText = GetLocalizedText (eventData.Header).Trim ();
			
			// If the translation and the raw header are both empty after trimming, the event id is
			// shown instead.
			if (string.IsNullOrEmpty (headerText))
			{
				headerText = eventData.EventId;
			}

			this.header.text = headerText;
		}

		private void UpdateEventText (EventData eventData)
		{
			string text = GetLocalizedText (eventData.Text);

			// Substitution runs only when the text contains "{", skipping the builder work
			// otherwise.
			if (text.Contains ("{"))
			{
				this.eventText.text = ReplaceVariables (text, eventData.Variables);
			}
			else
			{
				this.eventText.text = text;
			}
		}

		/// <summary>
		/// Replaces each "{Name}" placeholder with its variable's value, string variables first,
		/// then integers formatted by AsCommaSeparated; e.g. with District = "North", "Rally in
		/// {District}" becomes "Rally in North". StringBuilder.Replace changes every occurrence,
		/// and placeholders with no matching variable stay as written.
		/// </summary>
		private string ReplaceVariables(string text, NamedValueLibrary variables)
		{
			textBuilder.Remove (0, textBuilder.Length);
			textBuilder.Append (text);
			NamedStringMap strings = variables.Strings;
					
			for(int i = 0; i < strings.Count; ++i)
			{
				NamedString named = strings.GetAt (i);
				textBuilder.Replace ("{" + named.Name + "}", named.Value);
			}
			
			NamedIntMap ints = variables.Integers;
			
			for(int i = 0; i < ints.Count; ++i)
			{
				NamedInt named = ints.GetAt (i);
				textBuilder.Replace ("{" + named.Name + "}", named.Value.AsCommaSeparated ());
			}
			
			return textBuilder.ToString ();
		}

		private void ExecuteDisplayActions (EventData eventData)
		{
			// Created on first use and reused for every later event.
			if (iconsContainer == null)
			{
				iconsContainer = new EventIconsContainer (EVENT_ICON_DISPLAY_PREFAB_NAME, iconsPool, iconsLayoutTransform);
			}

			if (displayContainer == null)
			{
				displayContainer = new EventDisplayContainer(displayPool, displayTransform);
			}

			// Clearing before the actions run means only entries added for this event remain.
			iconsContainer.Clear ();
			displayContainer.Clear ();

			try
			{
				// An exception from any action is reported through the assertion with the event
				// id, message and stack trace, and the event's remaining actions are skipped.
				for(int i = 0; i < eventData.DisplayActionsCount; ++i)
				{
					ClassData data = eventData.GetDisplayActionAt(i);
					
					this.displayActionCenter.Execute (eventData.Variables, data, this.eventsSystem);				
				}
			}
			catch(Exception e)
			{
				Assertion.Assert (false, eventData.EventId + ": " + e.Message + " " + e.StackTrace);
			}
		}

		public override void Hide ()
		{
			// Deactivating root hides the dialog; IsOpen reads the same object's activeSelf.
			this.root.Deactivate ();
		}
		
		public override int DialogId 
		{
			get 
			{
				// Unity's instance id of the game object, distinct for each live object.
				return gameObject.GetInstanceID ();
			}
		}
		
		public override void Open ()
		{
			// Content is rendered before the root is activated, so the dialog appears already
			// filled in.
			Render ();

			this.root.Activate ();
		}
		
		public override void Close ()
		{
			Hide ();
		}
		
		public override bool IsOpen ()
		{
			return root.activeSelf;
		}
		
		private void AddIcon (ISignalParameters parameters)
		{
			// The Sprite parameter is required; Text may be absent, and the as-cast then gives
			// null.
			Sprite icon = parameters.GetParameter ("Sprite") as Sprite;
			Assertion.AssertNotNull (icon);
			string text = parameters.GetParameter ("Text") as string;

			iconsContainer.Add (icon, text);
		}		

		private void AddReputationDisplay (ISignalParameters parameters)
		{
			string districtId = parameters.GetParameter("DistrictId") as string;
			DistrictViewModel district = CoreUtils.GetDistrictViewModel(districtId);

			GameObject instance = displayContainer.Add ("EventReputationDisplay");
			EventReputationDisplay display = instance.GetComponent<EventReputationDisplay> ();
			display.Init (district);
		}

		private void AddConcernDisplay(ISignalParameters parameters)
		{
			string districtId = parameters.GetParameter("DistrictId") as string;
			DistrictViewModel district = CoreUtils.GetDistrictViewModel(districtId);

			string concernName = parameters.GetParameter ("ConcernName") as string;
			// The concern is looked up by name within the district resolved from DistrictId.
			ConcernViewModel concern = district.FindConcern (concernName);

			GameObject instance = displayContainer.Add ("EventConcernDisplay");
			EventConcernDisplay display = instance.GetComponent<EventConcernDisplay> ();
			display.Init (concern);
		}

		private void AddPatronDisplay (ISignalParameters parameters)
		{
			string districtId = parameters.GetParameter ("DistrictId") as string;
			DistrictViewModel district = CoreUtils.GetDistrictViewModel (districtId);

			// PatronType is unboxed with a direct cast, so the parameter must hold a PatronType
			// value or the cast throws.
			PatronType patronType = (PatronType)parameters.GetParameter ("PatronType");
			PatronViewModel patron = district.FindPatronByType (patronType);
			CandidateViewModel candidate = eventsSystem.ModelCenter.CandidatesManager.CurrentCandidate;

			GameObject instance = displayContainer.Add ("EventPatronDisplay");
			EventPatronDisplay display = instance.GetComponent<EventPatronDisplay> ();
			display.Init (patron, candidate);
		}

		private void AddScandalDisplay(ISignalParameters parameters)
		{
			string districtId = parameters.GetParameter("DistrictId") as string;
			DistrictViewModel district = CoreUtils.GetDistrictViewModel(districtId);

			CandidateViewModel candidate = eventsSystem.ModelCenter.CandidatesManager.CurrentCandidate;
			// Finds the scandal keyed by the current candidate's identifier;
			// AddOpponentScandalDisplay does the same with the opponent's identifier and the same
			// prefab.
			ScandalViewModel scandal = district.FindScandal(candidate.Identifier);

			GameObject instance = displayContainer.Add("EventScandalDisplay");
			EventScandalDisplay display = instance.GetComponent<EventScandalDisplay>();
			display.Init(scandal);
		}

		private void AddOpponentScandalDisplay(ISignalParameters parameters)
		{
			string districtId = parameters.GetParameter("DistrictId") as string;
			DistrictViewModel district = CoreUtils.GetDistrictViewModel(districtId);
			
			CandidateViewModel candidate = eventsSystem.ModelCenter.CandidatesManager.CurrentCandidate;
			ScandalViewModel scandal = district.FindScandal(candidate.Opponent.Identifier);

			GameObject instance = displayContainer.Add("EventScandalDisplay");
			EventScandalDisplay display = instance.GetComponent<EventScandalDisplay>();
			display.Init(scandal);
		}

		private void AddFundsDisplay(ISignalParameters parameters)
		{
			// The funds, all-staff and command handlers read no signal parameters; each binds its
			// display to the current candidate.
			CandidateViewModel candidate = eventsSystem.ModelCenter.CandidatesManager.CurrentCandidate;

			GameObject instance = displayContainer.Add("EventFundsDisplay");
			EventFundsDisplay display = instance.GetComponent<EventFundsDisplay>();
			display.Init(candidate);
		}

		private void AddAllStaffDisplay(ISignalParameters parameters)
		{
			CandidateViewModel candidate = eventsSystem.ModelCenter.CandidatesManager.CurrentCandidate;
			
			GameObject instance = displayContainer.Add("EventAllStaffDisplay");
			EventAllStaffDisplay display = instance.GetComponent<EventAllStaffDisplay>();
			display.Init(candidate);
		}

		private void AddSingleStaffDisplay(ISignalParameters parameters)
		{
			CandidateViewModel candidate = eventsSystem.ModelCenter.CandidatesManager.CurrentCandidate;
			string staffId = parameters.GetParameter("StaffId") as string;
			// The staff id is searched in the current candidate's staff first, then the
			// opponent's; the assertion requires one of them to have it.
			StaffViewModel staff = candidate.FindStaffWithId(staffId);

			if (staff == null)
			{
				staff = candidate.Opponent.FindStaffWithId(staffId);

			}

			Assertion.AssertNotNull(staff);

			GameObject instance = displayContainer.Add("EventSingleStaffDisplay");
			EventSingleStaffDisplay display = instance.GetComponent<EventSingleStaffDisplay>();
			display.Init(staff);
		}

		private void AddCommandPointsDisplay(ISignalParameters parameters)
		{
			GameObject instance = displayContainer.Add("EventCommandDisplay");
			EventCommandDisplay display = instance.GetComponent<EventCommandDisplay>();
			CandidateViewModel candidate = eventsSystem.ModelCenter.CandidatesManager.CurrentCandidate;
			display.Init(candidate);
		}

		public override void ShowSelectedChoice (EventData eventData, string choiceId)
		{
			// Uses the choice's ResultText when set, else the choice's own text; e.g. empty
			// ResultText and Text "Accept" shows the translation of "Events/Accept".
			EventChoiceData choice = eventData.GetChoice (choiceId);

			string text = string.Empty;

			if (string.IsNullOrEmpty (choice.ResultText))
			{
				text = GetLocalizedText(choice.Text);
			}
			else
			{
				text = GetLocalizedText(choice.ResultText);
			}

			if (text.Contains ("{"))
			{
				this.eventText.text = ReplaceVariables (text, eventData.Variables);
			}
			else
			{
				this.eventText.text = text;
			}

			for (int i = 0; i < choiceDisplays.Length; ++i)
			{
				// Every display whose ChoiceId differs is disabled, leaving only the chosen one
				// enabled; choiceId must not be null since Equals is called on it.
				if (!choiceId.Equals (choiceDisplays [i].ChoiceId))
				{
					choiceDisplays [i].DisableSelection ();
				}
			}

			// Starts the one-second wait, the choice fade and the continue fade-in.
			this.selectionBehaviour.NotifyChoiceSelected ();
		}
	}
}
