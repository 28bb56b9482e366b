/*
 * Runs the one-click quick-play start. A REQUEST_QUICK_PLAY signal drives a small state machine
 * from Idle through FadeOut, Setup and FadeIn back to Idle, ticked from Update. Setup resets the
 * game, unloads the current map scenes, then waits. The DISTRICTS_LOADED signal that follows
 * starts DoFinalSetup, which applies the quick-play settings and picks a random character,
 * district set, starting district, staff, bonuses and unique action. It then sends FINISHED to
 * begin the fade-in. The quickPlayRequested flag ties that load back to this request.
 */
using System;
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using Common.Signal;
using Game;
using Common.Query;
using UnityEngine.SceneManagement;
using Common.Fsm;

public class QuickPlayView : QuickPlayViewViewBase
{
	[SerializeField] private CandidatesManagerViewBase candidatesManagerView;
	[SerializeField] private CampaignManagerViewBase campaignManagerView;
	[SerializeField] private QuickPlaySettingsViewBase quickPlaySettingsView;
	[SerializeField] private TutorialTitleView tutorialTitleView;
	[SerializeField] private Image fadeCover;
	[SerializeField] private string inputLayerName;

	private CharacterStaticData[] allCharacters;

	private Fsm fsm = new Fsm("QuickPlayView");

	private const string IDLE = "Idle";
	private const string BEGIN = "Begin";
	private const string FINISHED = "Finished";

	public override void Awake()
	{
		base.Awake();
		Assertion.AssertNotNull(candidatesManagerView);
		Assertion.AssertNotNull(campaignManagerView);
		Assertion.AssertNotNull(quickPlaySettingsView);
		Assertion.AssertNotNull(tutorialTitleView);
		Assertion.AssertNotNull(fadeCover);
		Assertion.AssertNotEmpty(inputLayerName);
		PrepareFsm();
		GameSignals.REQUEST_QUICK_PLAY.AddListener(DoQuickPlay);
		GameSignals.DISTRICTS_LOADED.AddListener(OnDistrictsLoaded);
	}

	public override void OnDestroy()
	{
		base.OnDestroy();
		GameSignals.REQUEST_QUICK_PLAY.RemoveListener(DoQuickPlay);
		GameSignals.DISTRICTS_LOADED.RemoveListener(OnDistrictsLoaded);
	}

	public override void Start()
	{
		base.Start();
		allCharacters = QuerySystem.Query<CharacterStaticData[]>("GetAllCharacterStaticData");
		// DoFinalSetup picks a random index into this array, so it must not be empty.
		Assertion.Assert(allCharacters.Length > 0);
	}

	private void PrepareFsm()
	{
		FsmState idle = fsm.AddState(IDLE);
		FsmState fadeOut = fsm.AddState("FadeOut");
		FsmState setup = fsm.AddState("Setup");
		FsmState fadeIn = fsm.AddState("FadeIn");

		// Fades the cover to fully opaque over one second with input blocked. Only the tween's
		// completion sends FINISHED, so setup begins with the screen covered.
		fadeOut.AddAction(new FsmDelegateAction(fadeOut, (FsmState owner) => {
			// We need to block inputs during the transition.
			InputLayerUtils.PushInputLayer(inputLayerName);
			LeanTween.alpha(fadeCover.rectTransform, 1f, 1f)
					.setEase(LeanTweenType.easeOutQuad)
					.setOnComplete(() => {
						// Restore input layer.
						InputLayerUtils.PopInputLayer(inputLayerName);

						// Done! Move on.
						owner.SendEvent(FINISHED);
					});
		}));

		setup.AddAction(new FsmDelegateAction(setup, DoSetup));

		fadeIn.AddAction(new FsmDelegateAction(fadeIn, (FsmState owner) => {
			// We need to block inputs during the transition.
			InputLayerUtils.PushInputLayer(inputLayerName);
			// Same pattern in reverse: alpha goes back to 0, then FINISHED returns the machine to
			// Idle.
			LeanTween.alpha(fadeCover.rectTransform, 0f, 1f)
					.setEase(LeanTweenType.easeOutQuad)
					.setOnComplete(() => {
						// Restore input layer.
						InputLayerUtils.PopInputLayer(inputLayerName);

						// Done! Move on.
						owner.SendEvent(FINISHED);
					});
		}));

		// The only BEGIN transition leaves Idle. The Setup state's own action never sends
		// FINISHED; DoFinalSetup does that later.
		idle.AddTransition(BEGIN, fadeOut);
		fadeOut.AddTransition(FINISHED, setup);
		setup.AddTransition(FINISHED, fadeIn);
		fadeIn.AddTransition(FINISHED, idle);

		fsm.Start(IDLE);
	}

	public override void Update()
	{
		base.Update();
		fsm.Update();
	}

	private void DoQuickPlay(ISignalParameters parameters)
	{
		GameSignals.APPLY_TITLE_COVER.Dispatch();
		fsm.SendEvent(BEGIN);
	}

	private void DoSetup(FsmState owner)
	{
		// Raised here so the next DISTRICTS_LOADED runs the final setup; OnDistrictsLoaded clears
		// it again.
		quickPlayRequested = true;
		tutorialTitleView.DisableTutorials();
		ExecuteReset();

		if(!string.IsNullOrEmpty(ModelCenter.DistrictsManager.SelectedDistrictSet))
		{
			Scene scene = UnityEngine.SceneManagement.SceneManager.GetSceneByName(ModelCenter.DistrictsManager.SelectedDistrictSet);
			if(scene.isLoaded)
			{
				// The district-set scene is unloaded only when a set is selected and its scene is
				// actually loaded.
				UnityEngine.SceneManagement.SceneManager.UnloadSceneAsync(scene);
			}
		}
		UnityEngine.SceneManagement.SceneManager.UnloadSceneAsync("TitleMockGame");

		GameSignals.BEGIN_SETUP.Dispatch();
		GameSignals.CLOSE_TITLE_SCREEN.Dispatch();
		ExecuteSetSetupMode(SetupMode.SinglePlayer);
	}

	private bool quickPlayRequested;

	private void OnDistrictsLoaded(ISignalParameters parameters)
	{
		if(quickPlayRequested)
		{
			// Cleared straight away, so later district loads from other setups do not rerun the
			// quick-play setup.
			StartCoroutine(DoFinalSetup());
			quickPlayRequested = false;
		}
	}

	private IEnumerator DoFinalSetup()
	{
		// Waits one frame before applying any settings.
		yield return null;

		ExecuteSetDifficulty(quickPlaySettingsView.QuickPlaySettings.Difficulty);
		campaignManagerView.ExecuteSetCampaignDays(quickPlaySettingsView.QuickPlaySettings.CampaignLength);

		// Random.Range with int bounds excludes the maximum, so the index runs from 0 to Length -
		// 1.
		int randomIndex = UnityEngine.Random.Range(0, allCharacters.Length);
		CharacterStaticData character = allCharacters[randomIndex];
		candidatesManagerView.ExecuteSetPlayerCandidateName(character.Name);
		candidatesManagerView.ExecuteSetPlayerCharacterId(character.Id);
		candidatesManagerView.ExecuteSetCandidateForSetupStartingFunds(quickPlaySettingsView.QuickPlaySettings.StartingFunds);

		DistrictSetData districtSet = QuerySystem.Query<DistrictSetData>("GetRandomDistrictSetData");
		ExecuteSetSelectedDistrictSet(districtSet.Id);

		// Grab the local district from the district set.
		{
			// Picks a random district of the chosen set as the player's starting district.
			int index = UnityEngine.Random.Range(0, districtSet.Count);
			DistrictData districtStatic = districtSet.GetAt(index);
			ExecuteSetCandidateForSetupStartingDistrict(districtStatic.Id);
		}

		ExecuteSetupRandomStaff();

		ExecuteRandomizeCandidate1Bonuses();

		// Choose our candidate's unique action.
		{
			CandidateActionEntry[] allActions = QuerySystem.Query<CandidateActionEntry[]>("GetCandidateActionEntries");
			int index = UnityEngine.Random.Range(0, allActions.Length);
			candidatesManagerView.ExecuteSetCandidate1UniqueAction(allActions[index].Id);
		}

		GameSignals.EXECUTE_FINAL_SETUP.Dispatch();

		// Completes the Setup state, moving the machine on to the fade-in.
		fsm.SendEvent(FINISHED);
	}
}
