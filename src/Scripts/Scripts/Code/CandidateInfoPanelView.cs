/*
 * Shows a panel with the current candidate's name and one display per issue. The panel root starts
 * hidden in Awake and is then shown or hidden only by the open and close signals, whose listeners
 * are added in Awake and removed in OnDestroy. Content is refreshed through the
 * CurrentCandidateChanged override; a null candidate leaves the previous text and issue displays
 * as they were.
 */
using UnityEngine;
using UnityEngine.UI;
using Common;
using Common.Signal;
using Game;

public class CandidateInfoPanelView : CandidateInfoPanelViewViewBase
{

	[SerializeField] private GameObject rootView = null;
	[SerializeField] private Text candidateNameLabel = null;
	[SerializeField] private CandidateIssueDisplay[] candidateIssueDisplays = null;

	public override void Awake()
	{
		base.Awake();
		Assertion.AssertNotNull(rootView);
		Assertion.AssertNotNull(candidateNameLabel);
		Assertion.Assert(candidateIssueDisplays.Length > 0);

		rootView.Deactivate();
		GameSignals.OPEN_CANDIDATE_INFO_PANEL.AddListener(Open);
		GameSignals.CLOSE_CANDIDATE_INFO_PANEL.AddListener(Close);
	}

	public override void OnDestroy()
	{
		base.OnDestroy();
		GameSignals.OPEN_CANDIDATE_INFO_PANEL.RemoveListener(Open);
		GameSignals.CLOSE_CANDIDATE_INFO_PANEL.RemoveListener(Close);
	}

	public override void CurrentCandidateChanged(CandidateViewModel candidate)
	{
		base.CurrentCandidateChanged(candidate);

		if (candidate == null)
		{
			return;
		}

		candidateNameLabel.text = candidate.Name;
		// Issue i is written to display i, so candidateIssueDisplays needs at least as many
		// entries as candidate.Issues; a third issue with only two displays would index past the
		// array.
		for (int index = 0; index < candidate.Issues.Count; index++)
		{
			candidateIssueDisplays[index].UpdateDisplay(candidate.Issues[index]);
		}
	}

	private void Open(ISignalParameters parameters)
	{
		rootView.Activate();
	}

	private void Close(ISignalParameters parameters)
	{
		rootView.Deactivate();
	}
}
