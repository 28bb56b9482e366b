/*
 * Renders one event choice as a UI row: its localized text, a space-joined line of effect labels,
 * one icon per action that has a sprite, and a select button. UpdateDisplay stores the event and
 * choice model that SelectChoice and ChoiceId later read. Selecting dispatches the shared
 * PICK_EVENT_CHOICE signal with the choice id and locks the button; the next UpdateDisplay unlocks
 * it. A choice that cannot be selected keeps its button non-interactable and shows its reason as
 * hover text.
 */
using System.Collections.Generic;
using System.Text;
using Candlelight;
using Candlelight.UI;
using Common;
using Common.Signal;
using Common.Utils;
using UnityEngine;
using UnityEngine.UI;

namespace Game
{
	internal class ChoiceDisplay : MonoBehaviour
	{
		private const char SEPARATOR = ' ';	
		
		[SerializeField]
		private Text choiceText;
		
		[SerializeField]
		private HyperText resultsLabel;
		
		[SerializeField]
		private Button selectChoiceButton;
		
		[SerializeField]
		private Image buttonImage;
		
		[SerializeField]
		private RectTransform iconsLayoutTransform;
		
		[SerializeField]
		private HoverTextDispatcher hover;
		
		[SerializeField]
		private PrefabManager iconsPool;
		
		/// <summary>
		/// Reused across updates and emptied at the start of each UpdateResultsLabel.
		/// </summary>
		private StringBuilder resultText = new StringBuilder();
		private EventData eventData;
		private EventChoiceViewModel choiceModel;
		private EventIconsContainer iconsContainer;
		
		
		private void Awake()
		{
			Assertion.AssertNotNull(choiceText);
			Assertion.AssertNotNull(resultsLabel);
			Assertion.AssertNotNull(selectChoiceButton);
			Assertion.AssertNotNull(buttonImage);
			Assertion.AssertNotNull(iconsLayoutTransform);
			Assertion.AssertNotNull(hover);
			Assertion.AssertNotNull(iconsPool);
		}
		
		
		public void UpdateDisplay(EventData eventData, EventChoiceViewModel choiceModel)
		{
			// Undoes the enabled flag and tint that DisableButton set, so a display reused after a
			// selection becomes clickable again.
			EnableButton();
			
			this.eventData = eventData;
			this.choiceModel = choiceModel;
			
			EventChoiceData choice = this.eventData.GetChoice(this.choiceModel.ChoiceId);
			choiceText.text = StandardEventRenderer.GetLocalizedText(choice.Text);
			
			// Populate the results...
			UpdateResultsLabel(choice);
			
			// Icons...
			UpdateIcons(choice);
			
			// And finally, process the selection controls...
			selectChoiceButton.interactable = this.choiceModel.Selectable;
			if (this.choiceModel.Selectable)
			{
				hover.ExplicitText = null;
			}
			else
			{
				// A choice that cannot be selected must carry a non-empty reason, which becomes
				// the hover text; selectable choices clear any earlier hover text.
				Assertion.AssertNotEmpty(choiceModel.Reason);
				hover.ExplicitText = choiceModel.Reason;
			}
			
			// We've not been active before...
			gameObject.Activate();
		}
		
		
		private void EnableButton()
		{
			selectChoiceButton.enabled = true;
			buttonImage.color = ColorUtils.WHITE;
		}
		
		
		private void DisableButton()
		{
			// Color stuff is here a hack to override the keep-flieking-button problem...
			selectChoiceButton.enabled = false;
			buttonImage.color = selectChoiceButton.colors.pressedColor;
		}
		
		
		private void UpdateResultsLabel(EventChoiceData choice)
		{
			resultText.Remove(0, resultText.Length);
			
			// A space goes before every non-empty label except the first action's, because the
			// flag turns on after each action even when its label is empty; labels "A", "", "B"
			// give "A B".
			bool separatorRequired = false;
			for (int i = 0; i < choice.ActionCount; i++)
			{
				EventActionData action = choice.GetActionAt(i);
				string label = EventsSystemController.GenerateEffectLabel(eventData, action);
				
				if (!string.IsNullOrEmpty(label))
				{
					if (separatorRequired)
					{
						resultText.Append(SEPARATOR);
					}
					resultText.Append(label);
				}
				
				separatorRequired = true;
			}
			resultsLabel.text = resultText.ToString();
		}
		
		
		private void UpdateIcons(EventChoiceData choice)
		{
			// Built once on first use, then cleared and refilled on each update.
			if (iconsContainer == null)
			{
				iconsContainer = new EventIconsContainer(
					"EventIconDisplay", iconsPool, iconsLayoutTransform);
			}
			
			iconsContainer.Clear();
			
			for (int i = 0; i < choice.ActionCount; i++)
			{
				EventActionData action = choice.GetActionAt(i);
				Sprite sprite = EventsSystemController.GetIconSprite(eventData, action);
				string hoverText = EventsSystemController.GetIconHoverText(eventData, action);
				// Actions without a sprite get no icon, so there can be fewer icons than
				// ActionCount.
				if (sprite != null)
				{
					iconsContainer.Add(sprite, hoverText);
				}
			}
		}
		
		
		public void Hide()
		{
			gameObject.Deactivate();
		}
		
		
		public void SelectChoice()
		{
			// The signal object is shared, so parameters left by earlier dispatches are cleared
			// before the ChoiceId is added.
			Signal signal = GameSignals.PICK_EVENT_CHOICE;
			signal.ClearParameters();
			signal.AddParameter("ChoiceId", choiceModel.ChoiceId);
			signal.Dispatch();
			DisableButton();
		}
		
		
		/// <summary>
		/// Only drops interactable; enabled and the tint stay as they are, and the next
		/// UpdateDisplay restores interactable from the model.
		/// </summary>
		public void DisableSelection()
		{
			selectChoiceButton.interactable = false;
		}
		
		
		public string ChoiceId
		{
			get
			{
				// Null until UpdateDisplay has stored a choice model.
				return choiceModel == null ? null : choiceModel.ChoiceId;
			}
		}
	}
}
