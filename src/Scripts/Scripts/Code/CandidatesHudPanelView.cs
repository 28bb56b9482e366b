/*
 * Shows the avatar for whichever candidate is current and hides the other. A null candidate
 * returns before the base override runs, leaving both avatars as they were.
 */
using UnityEngine;
using UnityEngine.UI;
using Common;
using Common.Signal;
using Game;

public class CandidatesHudPanelView : CandidatesHudPanelViewViewBase
{	
	[SerializeField] private GameObject candidate1Avatar = null;
	[SerializeField] private GameObject candidate2Avatar = null;

	public override void Awake()
	{
		base.Awake();
		Assertion.AssertNotNull(candidate1Avatar);
		Assertion.AssertNotNull(candidate2Avatar);
	}

	public override void CurrentCandidateChanged(CandidateViewModel value) 
	{
		if (value == null)
		{
			return;
		}
		
		base.CurrentCandidateChanged(value);
		
		candidate1Avatar.SetActive(CandidatesManager.Candidate1 == value);
		candidate2Avatar.SetActive(CandidatesManager.Candidate2 == value);
	}
}
