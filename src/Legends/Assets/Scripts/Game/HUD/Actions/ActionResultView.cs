/*
 * A pooled result panel. Init fills the header sprite and texts for a success or a failure, Show
 * activates the root view, and Close kills the attached SwarmItem. Init must run before Close,
 * since the SwarmItem reference is only fetched there.
 */
using UnityEngine;
using UnityEngine.UI;
using Common;

namespace Game
{
	[RequireComponent(typeof(SwarmItem))]
	public class ActionResultView : MonoBehaviour
	{
		[SerializeField]
		private GameObject rootView;
		[SerializeField]
		private Image headerImage;
		[SerializeField]
		private Sprite successHeaderSprite;
		[SerializeField]
		private Sprite failHeaderSprite;
		[SerializeField]
		private Text headerLabel;
		[SerializeField]
		private Text contentLabel;

		private SwarmItem swarm;

		public void Init(bool success, string header, string content)
		{
			Assertion.AssertNotNull(rootView);

			Assertion.AssertNotNull(headerImage);
			Assertion.AssertNotNull(successHeaderSprite);
			Assertion.AssertNotNull(failHeaderSprite);
			// Only the header sprite depends on success. The header and content texts are set the
			// same way in both cases.
			headerImage.sprite = success ? successHeaderSprite : failHeaderSprite;

			Assertion.AssertNotNull(headerLabel);
			headerLabel.text = header;

			Assertion.AssertNotNull(contentLabel);
			contentLabel.text = content;


			// Looked up on the first Init only. A pooled instance keeps the reference across later
			// reuses.
			if (swarm == null)
			{
				swarm = GetComponent<SwarmItem>();
				Assertion.AssertNotNull(swarm);
			}
		}

		public void Show()
		{
			rootView.Activate();
		}

		public void Close()
		{
			swarm.Kill();
		}
	}
}
