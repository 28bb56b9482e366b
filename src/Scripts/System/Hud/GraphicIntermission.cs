using System;
using Common;
using Common.Fsm;
using UnityEngine;

namespace Game
{
	/// <summary>
	/// A full-width graphic that slides in from the right, stays for a while, slides out to the left
	/// and then runs the action given to Play (e.g. the "Day N" card between turns, the election title).
	/// Driven by the frame loop on the named time reference.
	/// </summary>
	class GraphicIntermission : MonoBehaviour
	{
		[SerializeField]
		private RectTransform graphicRoot;

		[SerializeField]
		private float enterAndExitDuration = 0.5f;

		[SerializeField]
		private float showDuration = 1.5f;

		[SerializeField]
		private int preferredScreenWidth = 1366;

		[SerializeField]
		private string timeReferenceName = "SystemTime";

		private enum Phase
		{
			Idle,
			SlideIn,
			Show,
			SlideOut
		}

		private Phase phase = Phase.Idle;
		private CountdownTimer timer;
		private Action onFinished;

		private void Awake()
		{
			Assertion.AssertNotNull(graphicRoot);

			timer = new CountdownTimer(enterAndExitDuration, timeReferenceName);
			SetX(HiddenRightPosition);
			graphicRoot.gameObject.SetActive(false);
		}

		public void Play(Action onFinished)
		{
			this.onFinished = onFinished;

			SetX(HiddenRightPosition);
			graphicRoot.gameObject.SetActive(true);
			EnterPhase(Phase.SlideIn, enterAndExitDuration);
		}

		private void Update()
		{
			if (phase == Phase.Idle)
			{
				return;
			}

			timer.Update();

			switch (phase)
			{
				case Phase.SlideIn:
					SetX(Mathf.Lerp(HiddenRightPosition, 0, timer.GetRatio()));
					if (timer.HasElapsed())
					{
						EnterPhase(Phase.Show, showDuration);
					}
					break;

				case Phase.Show:
					if (timer.HasElapsed())
					{
						EnterPhase(Phase.SlideOut, enterAndExitDuration);
					}
					break;

				case Phase.SlideOut:
					SetX(Mathf.Lerp(0, -HiddenRightPosition, timer.GetRatio()));
					if (timer.HasElapsed())
					{
						Finish();
					}
					break;
			}
		}

		private void EnterPhase(Phase phase, float duration)
		{
			this.phase = phase;
			timer.Reset(duration);
		}

		private void Finish()
		{
			phase = Phase.Idle;
			graphicRoot.gameObject.SetActive(false);

			Action action = onFinished;
			onFinished = null;
			if (action != null)
			{
				action();
			}
		}

		private float HiddenRightPosition
		{
			get
			{
				float screenHalf = preferredScreenWidth >> 1;
				float panelHalf = graphicRoot.rect.width * 0.5f;
				return screenHalf + panelHalf;
			}
		}

		private void SetX(float x)
		{
			Vector2 position = graphicRoot.anchoredPosition;
			position.x = x;
			graphicRoot.anchoredPosition = position;
		}
	}
}
