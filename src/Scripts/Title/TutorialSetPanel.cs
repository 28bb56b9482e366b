/*
 * Pages through a configured list of tutorial steps and shows a localized header plus each step's
 * localized text. Awake checks the serialized references, numbers every step's optional display
 * once, and shows the first step. Next and Previous move the index within bounds and redraw. Each
 * redraw hides all step displays, hides the next button on the last step, and sets a fixed display
 * to Start, End or the current step's number.
 */
using Common;
using UnityEngine;
using UnityEngine.UI;

namespace Game
{
    class TutorialSetPanel : MonoBehaviour
    {
        [SerializeField]
        private string headerTextId;

        [SerializeField]
        private TutorialSequenceData[] sequence;

        [SerializeField]
        private Text headerLabel;
        [SerializeField]
        private TutorialSequenceDisplay fixedSequenceDisplay;
        [SerializeField]
        private Text tutorialTextLabel;

        [SerializeField]
        private GameObject nextButton;

        [SerializeField]
        private GameObject dummyEventSystem;

        private int currentSequence;

        private void Awake()
        {
            Assertion.AssertNotEmpty(headerTextId);
            Assertion.Assert(sequence.Length > 0);
            Assertion.AssertNotNull(headerLabel);
            Assertion.AssertNotNull(fixedSequenceDisplay);
            Assertion.AssertNotNull(tutorialTextLabel);
            Assertion.AssertNotNull(nextButton);
            Assertion.AssertNotNull(dummyEventSystem);

            // When the scene already has an object named EventSystem, the bundled one is removed
            // so that only one remains. DestroyImmediate removes it at once, during Awake.
            if (GameObject.Find("EventSystem") != null)
            {
                DestroyImmediate(dummyEventSystem);
            }

            // Both the header and the step texts are looked up under keys prefixed with Tutorial/.
            headerLabel.text = LocalizationCenter.GetTranslation("Tutorial/" + headerTextId);
            PrepareSequenceDisplayNumbers();
            currentSequence = 0;
            UpdateDisplay();
        }

        private void PrepareSequenceDisplayNumbers()
        {
            for (int i = 0; i < sequence.Length; i++)
            {
                TutorialSequenceData data = sequence[i];
                if (data.SequenceDisplay != null)
                {
                    data.SequenceDisplay.UpdateNumberLabel(data.SequenceNumber);
                }
            }
        }

        private void UpdateDisplay()
        {
            // Update Tutorial Text
            TutorialSequenceData current = sequence[currentSequence];
            tutorialTextLabel.text = LocalizationCenter.GetTranslation("Tutorial/" + current.TextId);

            // Update sequence number
            UpdateSequenceDisplay();
        }

        private void UpdateSequenceDisplay()
        {
            // Deactivate all sequence displays
            for (int i = 0; i < sequence.Length; i++)
            {
                TutorialSequenceData data = sequence[i];
                if (data.SequenceDisplay != null)
                {
                    data.SequenceDisplay.gameObject.SetActive(false);
                }
            }

            ToggleVisibilityOfNextButton(); 

            // Update the fixed sequence display
            if (currentSequence == 0)
            {
                fixedSequenceDisplay.UpdateNumberLabel("Start");
            }
            else if (currentSequence == sequence.Length - 1)
            {
                fixedSequenceDisplay.UpdateNumberLabel("End");
            }
            else
            {
                // Middle steps need a non-null SequenceDisplay here, unlike in the null-checked
                // loops above.
                TutorialSequenceData data = sequence[currentSequence];
                data.SequenceDisplay.gameObject.SetActive(true);
                fixedSequenceDisplay.UpdateNumberLabel(data.SequenceNumber);
            }
        }

        private void ToggleVisibilityOfNextButton()
        {
            // Toggle next button
            if (currentSequence == sequence.Length - 1)
            {
                nextButton.SetActive(false);
            }
            else
            {
                nextButton.SetActive(true);
            }
        }

        public void Next()
        {
            currentSequence++;
            // Clamping keeps the index in range. On the last of 5 steps, 5 clamps back to 4, and
            // Previous at 0 clamps -1 to 0, so extra clicks just redraw the same step.
            currentSequence = Mathf.Clamp(currentSequence, 0, sequence.Length - 1);
            UpdateDisplay();
        }

        public void Previous()
        {
            currentSequence--;
            currentSequence = Mathf.Clamp(currentSequence, 0, sequence.Length - 1);
            UpdateDisplay();
        }
    }
}
