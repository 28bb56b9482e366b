/*
 * Draws a scandal count token: a count label, plus an optional tinted background, hover text and
 * WobbleScale. The UpdateDisplay overloads build on the count-and-wobble base, and each one adds
 * colour or a hover name. The ScandalViewModel overload looks up the owning candidate through the
 * query system and uses it to pick the colour, the wobble and the hover text id.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Game
{
    class ScandalTokenDisplay : MonoBehaviour
    {
        [SerializeField]
        Text countLabel;
        [SerializeField]
        Image background;
        [SerializeField]
        HoverTextDispatcher hoverText;
        WobbleScale wobble;

        void Awake()
        {
            Assertion.AssertNotNull(countLabel);
            // WobbleScale is optional; when it is absent, wobble requests are ignored.
            this.wobble = GetComponent<WobbleScale>();
        }

        public void UpdateDisplay(int count, bool enableWobble)
        {
            UpdateCountLabel(count);
            if (wobble != null)
            {
                if (enableWobble)
                    wobble.Play();
                else
                    wobble.Stop();
            }
        }
        
        void UpdateCountLabel(int count)
        {
            this.countLabel.text = count.ToString();
        }

        public void UpdateDisplay(Color color, int count, bool enableWobble)
        {
            UpdateDisplay(count, enableWobble);

            if (background != null)
                background.color = color;
        }

        public void UpdateDisplay(string candidateName, Color color, int count, bool enableWobble)
        {
            UpdateDisplay(count, enableWobble);

            if (background != null)
                background.color = color;

            if (hoverText != null)
                hoverText.ExplicitText = candidateName;
        }

        public void UpdateDisplay(ScandalViewModel scandal)
        {
            Common.Query.IQueryRequest request = Common.Query.QuerySystem.Start("GetCandidateViewModel");
            request.AddParameter("CandidateId", scandal.CandidateId);
            CandidateViewModel candidateVm = Common.Query.QuerySystem.Complete<CandidateViewModel>(request);
            Color candidateColor = GameTheme.ResolveThemeColor(candidateVm);

            // The token wobbles only while the scandal still has unchecked items, and the number
            // shown is DisplayCount.
            UpdateDisplay(candidateColor, scandal.DisplayCount, scandal.UncheckedCount > 0);

            SetupMode setupMode = candidateVm.ParentCandidatesManager.ParentModelCenter.SetupMode;
            // In AssignCandidate setup the hover text follows ManagerIndex, with 0 meaning yours
            // and 1 the opponent's; any other index keeps the previous TextId. In other setup
            // modes the text depends on whether the candidate is the current one.
            if (setupMode == SetupMode.AssignCandidate)
            {
                if (hoverText != null)
                {
                    switch (candidateVm.ManagerIndex)
                    {
                        case 0:
                            hoverText.TextId = "YourScandalsInDistrict";
                            break;

                        case 1:
                            hoverText.TextId = "OpponentScandalsInDistrict";
                            break;
                    }
                }
            }
            else
            {
                if (hoverText != null)
                    hoverText.TextId = candidateVm.IsCurrentCandidate() ? "YourScandalsInDistrict" : "OpponentScandalsInDistrict";
            }
          
        }

        /// <summary>
        /// Tweens only the count label from one number to another with LeanTween, cutting each
        /// tweened value down to an int; colour and wobble are left as they are.
        /// </summary>
        public void AnimateDisplay(int from, int to, float duration)
        {
            LeanTween.value(gameObject, (tweenValue) => {
                UpdateCountLabel((int)tweenValue);
            }, from, to, duration);
        }

    }

}
