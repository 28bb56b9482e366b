/*
 * Keeps the HUD avatar image in step with whose turn it is: each SWITCH_TURN_EXECUTED signal
 * re-reads the current candidate and swaps the sprite. The listener added in Awake is removed in
 * OnDestroy.
 */
using UnityEngine;

using Common.Signal;

using Game;

public class MainHudCandidateAvatarView : MainHudCandidateAvatarViewViewBase
{
	[SerializeField]
	private UnityEngine.UI.Image candidateAvatar;

	#region Unity lifecycle

	override public void Awake()
	{
		base.Awake();

		Assertion.AssertNotNull(candidateAvatar);

		GameSignals.SWITCH_TURN_EXECUTED.AddListener(UpdateDisplay);
	}

	override public void OnDestroy()
	{
		base.OnDestroy();

		GameSignals.SWITCH_TURN_EXECUTED.RemoveListener(UpdateDisplay);
	}
	#endregion

	#region Display

	private void UpdateDisplay(ISignalParameters parameters)
	{
		UpdateDisplay();
	}
	
	private void UpdateDisplay()
	{
		// When the current candidate is AI-controlled, the sprite is not changed, so the last
		// shown avatar stays.
		if (!CandidatesManager.CurrentCandidate.IsAiControlled())
		{
			candidateAvatar.sprite = SpritePool.ResolveSprite("GetCharacterAvatarSprite", CandidatesManager.CurrentCandidate.CharacterAvatar);
		}
	}
	#endregion
}
