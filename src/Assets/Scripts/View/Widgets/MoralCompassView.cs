/*
 * Plays a timed reveal of the first candidate's moral category each time OPEN_MORAL_COMPASS fires.
 * Awake builds a six-state Fsm once. PrepareCompass resets the panels, needle, flags and counter
 * texts, then starts the Fsm at InitFSM, and Update ticks it every frame. The spin state
 * classifies the corruption value, which sets both the needle offset and the flag that the counter
 * state later reads to dispatch an achievement and add one point. After the final state shows the
 * main menu button, OpenMainMenu requests a scene transition that closes the compass and opens the
 * title screen.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

using Game;
using Common;
using Common.Signal;
using Common.Fsm;
using Common.Fsm.Action;

public class MoralCompassView : MoralCompassViewViewBase
{
	[SerializeField] MoralCompassAchievementResolverView achievementResolver;

	[SerializeField] RectTransform moralCompass;
	[SerializeField] GameObject needle;
	[SerializeField] RectTransform chart;
	
	[SerializeField] Text utopianCount;
	[SerializeField] Text pragmaticCount;
	[SerializeField] Text machiavellianCount;
	[SerializeField] Text totalCount;
	
	[SerializeField] GameObject mainMenuButton;
	
	[SerializeField] PrefabManager pragmaticPool;
	[SerializeField] PrefabManager utopianPool;
	[SerializeField] PrefabManager machiavellianPool;

	/// <summary>
	/// Asserts every serialized reference, builds the Fsm, and subscribes PrepareCompass. The Fsm
	/// is built only here, so each later opening reuses the same states.
	/// </summary>
	public override void Awake()
	{
		base.Awake();
		
		Assertion.AssertNotNull(achievementResolver);
		
		Assertion.AssertNotNull(moralCompass);
		Assertion.AssertNotNull(needle);
		Assertion.AssertNotNull(chart);
		Assertion.AssertNotNull(mainMenuButton);
		
		Assertion.AssertNotNull(utopianCount);
		Assertion.AssertNotNull(pragmaticCount);
		Assertion.AssertNotNull(machiavellianCount);
		Assertion.AssertNotNull(totalCount);
		
		Assertion.AssertNotNull(pragmaticPool);
		Assertion.AssertNotNull(utopianPool);
		Assertion.AssertNotNull(machiavellianPool);

		PrepareFsm();
		GameSignals.OPEN_MORAL_COMPASS.AddListener(PrepareCompass);
	}
	
	/// <summary>
	/// Removes the listener added in Awake so the signal holds no handler on a destroyed view.
	/// </summary>
	public override void OnDestroy()
	{
		base.OnDestroy();
		
		GameSignals.OPEN_MORAL_COMPASS.RemoveListener(PrepareCompass);
	}
	
	/// <summary>
	/// Mirrors the Fsm's current state name so it can be watched in the inspector; nothing reads
	/// it.
	/// </summary>
	[Tooltip ("For debugging purposes only")][SerializeField] string currentState;
	Fsm fsm;
	
	const float INITIAL_WAIT_DURATION = 0.5f;
	const float WAIT_DURATION = 2f;
	
	/// <summary>
	/// Offsets corresponding to colored directions
	/// Adjust these values to point to the truth colors
	/// </summary>
	static readonly float MACHIAVELLIAN_OFFSET = -30f;
	static readonly float PRAGMATIC_OFFSET = 90f;
	static readonly float UTOPIAN_OFFSET = -150f;

	const string ADD = "Add";
	const string DEDUCT = "Deduct";
	
	/// <summary>
	/// Every state's wait action is given NEXT as its event name, and the transitions at the end of
	/// PrepareFsm route NEXT from each state to the next one.
	/// </summary>
	string INIT_FSM = "InitFSM";
	string NEXT = "Next";

    /// <summary>
    /// Order is InitFSM, SlideCompass, SpinItToWinIt, SlideMoralHistory, IncrementCounter,
    /// ShowButtons. Each wait is longer than the tween started before it, for example 3.5 s after a
    /// 3 s spin and 3 s after 2 s slides. ShowButtons has no transition, so the sequence stops
    /// there.
    /// </summary>
    private void PrepareFsm()
    {
		fsm = new Fsm("MoralCompassSequence");
		
		FsmState initFSM = fsm.AddState(INIT_FSM);
		FsmState slideCompassState = fsm.AddState("SlideCompass");
		FsmState spinToWinItState = fsm.AddState("SpinItToWinIt");
		FsmState slideMoralHistory = fsm.AddState("SlideMoralHistory");
		FsmState incrementCounter = fsm.AddState("IncrementCounter");
		FsmState buttons = fsm.AddState("ShowButtons");
		
		// In AI optimization mode the opening pause is cut from 0.5 s to 0.1 s.
		float initial_wait_duration = AiOptimization.IsAiOptimizationMode() ? 0.1f : INITIAL_WAIT_DURATION;
		
		initFSM.AddAction(new TimedWaitAction (initFSM, "WorldTime", NEXT).Init (initial_wait_duration));
		
		slideCompassState.AddAction(new FsmDelegateAction(slideCompassState, 
			delegate(FsmState owner) 
			{
				// Slide compass to view
				LeanTween.moveX(moralCompass, 0, 1f);
			}
		));
		slideCompassState.AddAction(new TimedWaitAction (slideCompassState, "WorldTime", NEXT).Init (1.25f));
		
		spinToWinItState.AddAction(new FsmDelegateAction(spinToWinItState, 
			delegate(FsmState owner) 
			{
				// This must run before the rotation below, because it sets offsetToUse.
				DeriveCandidateCorruptionMetric();
				
				GameSignals.ROULETTE_WHEEL.Dispatch();
				// 4320 degrees is 12 full turns, so the needle ends at the offset itself. For
				// example, a utopian result lands at -150 degrees from the zeroed start.
				LeanTween.rotateAround(needle, Vector3.forward, 4320f + offsetToUse, 3).setEase(LeanTweenType.easeOutQuad);
			}
		));
		spinToWinItState.AddAction(new TimedWaitAction (spinToWinItState, "WorldTime", NEXT).Init (3.5f));
		
		slideMoralHistory.AddAction(new FsmDelegateAction(slideMoralHistory, 
			delegate(FsmState owner) 
			{
				LeanTween.moveX(moralCompass, -271, 2).setEase(LeanTweenType.easeInQuad);
				LeanTween.moveX(chart, 271, 2).setEase(LeanTweenType.easeInQuad);
			}
		));
		slideMoralHistory.AddAction(new TimedWaitAction (slideMoralHistory, "WorldTime", NEXT).Init (WAIT_DURATION+1));
		
		incrementCounter.AddAction(new FsmDelegateAction(incrementCounter, 
			delegate(FsmState owner) 
			{
				// TRACK_ACHIEVEMENTS is a shared signal, so its old parameters are cleared before
				// the one Name parameter is added.
				Signal achievementSignal = GameSignals.TRACK_ACHIEVEMENTS;
				achievementSignal.ClearParameters();
				
				if(isUtopian)
				{
					achievementSignal.AddParameter("Name", "MoralClean");
					achievementSignal.Dispatch();
					AddOnePoint(utopianCount, utopianPool);
				}
				else if(isPragmatic)
				{
					achievementSignal.AddParameter("Name", "MoralPragmatic");
					achievementSignal.Dispatch();
					AddOnePoint(pragmaticCount, pragmaticPool);
				}
				else
				{
					achievementSignal.AddParameter("Name", "MoralCorrupt");
					achievementSignal.Dispatch();
					AddOnePoint(machiavellianCount, machiavellianPool);
				}
			}
		));
		incrementCounter.AddAction(new TimedWaitAction (incrementCounter, "WorldTime", NEXT).Init (1.5f));
		
		buttons.AddAction(new FsmDelegateAction(buttons, 
			delegate(FsmState owner) 
			{
				mainMenuButton.SetActive(true);
			}
		));
		
		initFSM.AddTransition(NEXT, slideCompassState);
		slideCompassState.AddTransition(NEXT, spinToWinItState);
		spinToWinItState.AddTransition(NEXT, slideMoralHistory);
		slideMoralHistory.AddTransition(NEXT, incrementCounter);
		incrementCounter.AddTransition(NEXT, buttons);
    }
	
	/// <summary>
	/// Moves both panels off to the right, zeroes the needle, and clears the category flags before
	/// restarting. DeriveCandidateCorruptionMetric only ever sets a flag to true, so without this
	/// reset a flag from an earlier opening would win the if chain.
	/// </summary>
	public void PrepareCompass(Common.Signal.ISignalParameters parameters)
	{
		float screenWidth = Screen.width;
		
		chart.anchoredPosition3D = new Vector3(GetHiddenRightPosition (chart), chart.transform.position.y, chart.transform.position.z);
		moralCompass.anchoredPosition3D = new Vector3(GetHiddenRightPosition (moralCompass), moralCompass.transform.position.y, moralCompass.transform.position.z);
		
		needle.transform.rotation = Quaternion.Euler(Vector3.zero);
		
		isUtopian = false;
		isPragmatic = false;
		isCorrupt = false;
		
		UpdateTexts();
		
		mainMenuButton.SetActive(false);
		
		fsm.Start(INIT_FSM);
	}
	
	void UpdateTexts()
	{

		AchievementCenterViewModel achievementCenter = achievementResolver.AchievementCenter;

		int utopianCountNum = GetCampaignCount("MoralClean");

		utopianCount.text = utopianCountNum.ToString();
		
		int pragmaticCountNum = GetCampaignCount("MoralPragmatic");
		pragmaticCount.text = pragmaticCountNum.ToString();
		
		int machiavellianCountNum = GetCampaignCount("MoralCorrupt");
		machiavellianCount.text = machiavellianCountNum.ToString();
		
		// The +1 counts the point that AddOnePoint adds to one category later, since that method
		// never touches the total. For example, counts 2, 1 and 0 display a total of 4.
		int totalNum = utopianCountNum + pragmaticCountNum + machiavellianCountNum+1;
		
		totalCount.text = totalNum.ToString();
	}

	/// <summary>
	/// Reads the achievement's Value by name. If the name is missing, it logs an error and returns
	/// 0, so the texts still parse as numbers.
	/// </summary>
	int GetCampaignCount(string campaignName)
	{
		AchievementViewModel achievement = this.achievementResolver.AchievementCenter.GetAchievementByName(campaignName);

		if (achievement == null)
		{
			Debug.LogError(string.Format("MoralCompassView.GetCampaignCount(): AchievementViewModel not found for \"{0}\"", campaignName));
			return 0;
		}

		return achievement.Value;
	}
	
	public override void Update()
	{
		base.Update();
		
		fsm.Update();
		
		if(fsm.GetCurrentState() != null) currentState = fsm.GetCurrentState().GetName();
	}
	
	/// <summary>
	/// Returns 683 plus the rect's own width. For example, a width of 300 gives 983.
	/// </summary>
	float GetHiddenRightPosition(RectTransform rect)
	{
		float initial = 683;
		float incremental = rect.rect.width;
		
		return initial+incremental;
	}
	
	bool isUtopian;
	bool isPragmatic;
	bool isCorrupt;
	void DeriveCandidateCorruptionMetric()
	{
		
		float candidateCorruptedValue = CandidateController.CandidateCorruptionValue(
			ModelCenter.CandidatesManager.Candidates[0].CorruptionPoints
		);	
		
		if(candidateCorruptedValue <= 0.33f)
		{
			isUtopian = true;
			offsetToUse = UTOPIAN_OFFSET;
		}else if(candidateCorruptedValue <= 0.66f)
		{
			isPragmatic = true;
			offsetToUse = PRAGMATIC_OFFSET;
		}else
		{
			isCorrupt = true;
			offsetToUse = MACHIAVELLIAN_OFFSET;
		}
	}
	
	float offsetToUse;
	public void OpenMainMenu()
	{
		// REQUEST_SCENE_TRANSITION receives a callback rather than acting directly, and the
		// callback closes the compass and opens the title screen.
		Signal signal = Game.GameSignals.REQUEST_SCENE_TRANSITION;
		
		signal.ClearParameters(); // Just to be extra safe
		signal.AddParameter("TransitionAction", new Action(TransitionAction));
		
		signal.Dispatch();
		
		mainMenuButton.SetActive(false);
	}
	
	void TransitionAction()
	{
		Game.GameSignals.CLOSE_MORAL_COMPASS.Dispatch();
		Game.GameSignals.OPEN_TITLE_SCREEN.Dispatch();
	}

	/// <summary>
	/// Pools a floating label, parents it three levels above the count text and sets its x to
	/// 309.5, then starts its timed recycle and Add animation. The count is increased by parsing
	/// its current text, which UpdateTexts filled with integers, so any non-numeric text would make
	/// int.Parse throw.
	/// </summary>
	void AddOnePoint(Text textToAdd, PrefabManager prefabPool)
	{
		Color originalColor = ColorUtils.GREEN;
		GameObject ghostFundChange = prefabPool.Request("GhostFundsLabel");
		
		ghostFundChange.transform.parent = textToAdd.transform.parent.parent.parent;
		ghostFundChange.transform.localPosition = new Vector3(309.5f, ghostFundChange.transform.localPosition.y, ghostFundChange.transform.localPosition.z);
		ghostFundChange.transform.localScale = VectorUtils.ONE;
		
		Text text = ghostFundChange.GetComponent<Text>();
		text.gameObject.Activate();
		text.color = originalColor;

		text.text = TextUtils.AsSignedText (1);
		textToAdd.text = int.Parse(textToAdd.text) + 1 + string.Empty;
		
		TimedRecycle recycle = ghostFundChange.GetComponent<TimedRecycle>();
		recycle.Begin();
		
		Animator anim = ghostFundChange.GetComponent<Animator>();
		anim.SetTrigger(ADD);
	}
}
