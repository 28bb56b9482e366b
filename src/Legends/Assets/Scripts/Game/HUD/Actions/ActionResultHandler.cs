/*
 * Turns action-outcome signals into on-screen result panels. Awake registers one listener per
 * signal through the SignalIntegrityHandler. Each listener unpacks named parameters, requests a
 * pooled prefab by name from the PrefabManager, places it at a fixed anchored position, fetches
 * the matching view component and calls its Init. Staff status panels can be stacked using an
 * Index parameter, while the other panels share one screen position. Reputation panels that do not
 * recycle themselves are kept in a list until a recycle-all signal recycles them together.
 */
using UnityEngine.UI;
using UnityEngine;
using System;
using Common.Signal;
using System.Collections.Generic;

namespace Game
{
	public class ActionResultHandler : MonoBehaviour
	{
		#region Private constant
		const string ACTION_RESULT_PREFAB_NAME = "ActionResultView";
		/// <summary>
		/// An anchored UI position, not a world position. It is shared by every panel except
		/// indexed staff status panels, so a new panel appears in the same spot as the last one.
		/// </summary>
		Vector3 ACTION_RESULT_POSITION = new Vector3(-575, -300);
		/// <summary>
		/// Top slot for stacked staff status panels. Each Index step moves a panel down by
		/// ACTION_RESULT_SPACING.
		/// </summary>
		Vector3 ACTION_STAFF_STATUS_POSITION = new Vector3(-575, -176.6f);

		/// <summary>
		/// Negative, so higher indexes sit further down the screen.
		/// </summary>
		const float ACTION_RESULT_SPACING = -59.6f;

		const string REPUTATION_RESULT_PREFAB = "ReputationResultDisplay";
		const string CAMPAIGN_RESULT_PREFAB = "CampaignResultView";

		/// <summary>
		/// Maps each allegiance id to the game variable holding how many rally text variants exist
		/// for it. A concern id missing from this map fails the assertion in ResolveRallyText.
		/// </summary>
		static readonly Dictionary<string, IntGameVariable> RALLY_TEXT_COUNT_MAP = new Dictionary<string, IntGameVariable>()
		{
			{AllegianceId.EDUCATION.Id, new IntGameVariable("RallyText.Education.Count")},
			{AllegianceId.EMPLOYMENT.Id, new IntGameVariable("RallyText.Employment.Count")},
			{AllegianceId.HEALTH.Id, new IntGameVariable("RallyText.Health.Count")},
			{AllegianceId.RELIGION.Id, new IntGameVariable("RallyText.Religion.Count")},
			{AllegianceId.PUBLIC_WORKS.Id, new IntGameVariable("RallyText.PublicWorks.Count")},
			{AllegianceId.LAW_ORDER.Id, new IntGameVariable("RallyText.LawOrder.Count")}
		};

		/// <summary>
		/// Each prefab name here must be known to the pool and carry the view component its handler
		/// fetches.
		/// </summary>
		const string KAPITAN_RELATIONSHIP_CHANGE_RESULT_PREFAB = "KapitanRelationshipResultView";
		const string STAFF_STATUS_PREFAB = "StaffStatusResultView";
		const string CANDIDATE_SCANDALS_RESULT_PREFAB = "CandidateScandalsStatusResultView";

		const string TARGETTED_STAFF_STATUS_RESULT_PREFAB = "TargettedStaffStatusResultView";
		const string CANDIDATE_STATUS_RESULT_PREFAB = "CandidateStatusResultView";
		const string DISTRICT_STATUS_PREFAB = "DistrictStatusResultView";

		private const string FUNDS_RESULT_PREFAB = "FundsResultView";
		private const string LOGISTICS_RESULT_PREFAB = "LogisticsResultView";
		private const string SCANDAL_STATUS_PREFAB = "ScandalStatusView";
		#endregion

		#region Unity Inspector Fields
		[SerializeField]
		private PrefabManager pool;

		[SerializeField]
		private Common.Signal.SignalIntegrityHandler signalIntegrity;

		/// <summary>
		/// Holds only reputation displays created with AutoRecycle false.
		/// RecycleAllReputationResult empties it.
		/// </summary>
		private Common.Utils.SimpleList<ReputationResultDisplay> activeReputationDisplays;
		#endregion

		#region Unity Methods
		void Awake()
		{
			Assertion.AssertNotNull(pool);
			Assertion.AssertNotNull(signalIntegrity);
			activeReputationDisplays = new Common.Utils.SimpleList<ReputationResultDisplay>();

			// Each signal is paired with the handler method that builds its panel. A new result
			// type needs its own pair here.
			signalIntegrity.Add(GameSignals.OPEN_ACTION_RESULT, OpenActionResult);
			signalIntegrity.Add(GameSignals.SHOW_REPUTATION_RESULT, ShowReputationResult);
			signalIntegrity.Add(GameSignals.RECYCLE_ALL_REPUTATION_RESULT, RecycleAllReputationResult);
			signalIntegrity.Add(GameSignals.SHOW_RALLY_RESULT, ShowRallyResult);
			signalIntegrity.Add(GameSignals.SHOW_RELATIONSHIP_CHANGE_RESULT, ShowRelationshipChangeResult);
			signalIntegrity.Add(GameSignals.SHOW_STAFF_STATUS, ShowStaffStatus);
			signalIntegrity.Add(GameSignals.SHOW_CANDIDATE_SCANDALS_STATUS, ShowCandidateScandalsStatus);
			signalIntegrity.Add(GameSignals.SHOW_TARGETTED_STAFF_STATUS, ShowTargettedStaffStatus);
			signalIntegrity.Add(GameSignals.SHOW_CANDIDATE_STATUS, ShowCandidateStatus);
			signalIntegrity.Add(GameSignals.SHOW_DISTRICT_STATUS, ShowDistrictStatus);
			signalIntegrity.Add(GameSignals.SHOW_FUNDS_RESULT, ShowFundsResult);
			signalIntegrity.Add(GameSignals.SHOW_SCANDAL_STATUS, ShowScandalStatus);
			signalIntegrity.Add(GameSignals.SHOW_LOGISTICS_RESULT, ShowLogisticsResult);
		}
		#endregion

		#region SignalListeners
		void OpenActionResult(ISignalParameters parameters)
		{
			Vector3 worldPosition = (Vector3)parameters.GetParameter("WorldPosition");
			bool success = (bool)parameters.GetParameter("Success");
			string header = (string)parameters.GetParameter("Header");
			string content = (string)parameters.GetParameter("Content");

			// The requested instance's transform must be a RectTransform, because
			// anchoredPosition3D is set on the result of the cast.
			GameObject go = pool.Request(ACTION_RESULT_PREFAB_NAME);
			RectTransform rectTransform = go.transform as RectTransform;
			rectTransform.anchoredPosition3D = ACTION_RESULT_POSITION;
			ActionResultView actionResultView = go.GetComponent <ActionResultView>();
			// Success picks the header sprite inside Init. Show is called right after, so the
			// panel appears immediately.
			actionResultView.Init(success, header, content);
			actionResultView.Show();
		}

		void ShowReputationResult(ISignalParameters parameters)
		{
			Vector3 worldPosition = (Vector3)parameters.GetParameter("WorldPosition");
			DistrictViewModel district = (DistrictViewModel)parameters.GetParameter("District");
			int value = (int)parameters.GetParameter("ReputationChange");
			// District, ReputationChange and AutoRecycle are cast directly, so each must be
			// present with that type. Text and StaffViewModel are read with as, but the staff's
			// CharacterAvatar is still read below, so a StaffViewModel must be supplied.
			bool autoRecycle = (bool)parameters.GetParameter("AutoRecycle");
			string text = parameters.GetParameter("Text") as string;
			StaffViewModel staff = parameters.GetParameter("StaffViewModel") as StaffViewModel;

			GameObject go = pool.Request(REPUTATION_RESULT_PREFAB);
			RectTransform rectTransform = go.transform as RectTransform;
			rectTransform.anchoredPosition3D = ACTION_RESULT_POSITION;
			ReputationResultDisplay reputationResultDisplay = go.GetComponent<ReputationResultDisplay>();
			reputationResultDisplay.AutoRecycle = autoRecycle;
			Assertion.AssertNotNull(reputationResultDisplay);
			reputationResultDisplay.Init(district, value, text, staff.CharacterAvatar);

			// Displays that recycle themselves are not tracked. Only the manual ones wait for the
			// recycle-all signal.
			if (!autoRecycle)
			{
				activeReputationDisplays.Add(reputationResultDisplay);
			}
		}

		void RecycleAllReputationResult(ISignalParameters parameters)
		{
			// Recycles every tracked display, then clears the list so a later recycle-all does not
			// touch them again.
			for(int i = 0; i < activeReputationDisplays.Count; ++i)
			{
				activeReputationDisplays[i].Recycle();
			}
			activeReputationDisplays.Clear();
		}

		/// <summary> Shows the rally result. </summary>
		/// <param name="parameters"> The signal parameters. </param>
		void ShowRallyResult(ISignalParameters parameters)
		{
			StaffViewModel staff = parameters.GetParameter("StaffViewModel") as StaffViewModel;
			Vector3 worldPosition = (Vector3)parameters.GetParameter("WorldPosition");
			string concernName = (string)parameters.GetParameter("ConcernName");
			int currentConcern = (int)parameters.GetParameter("CurrentConcern");
			int concernChange = (int)parameters.GetParameter("ConcernChange");

            GameObject go = pool.Request(CAMPAIGN_RESULT_PREFAB);
            RectTransform rectTransform = go.transform as RectTransform;
            rectTransform.anchoredPosition3D = ACTION_RESULT_POSITION;
            CampaignResultView campaignResultView = go.GetComponent<CampaignResultView>();
            Assertion.AssertNotNull(campaignResultView);
            // concernName is also the key into RALLY_TEXT_COUNT_MAP, so it must be one of the six
            // allegiance ids in that map.
            campaignResultView.Init(concernName, currentConcern, concernChange, ResolveRallyText(concernName), staff.CharacterAvatar);
        }

        private static string ResolveRallyText(string concernId)
		{
			Assertion.Assert(RALLY_TEXT_COUNT_MAP.ContainsKey(concernId));

			// Random.Range with int arguments excludes the upper bound. With a count of 3, the
			// index is 0, 1 or 2, and the key ends in .0, .1 or .2 after the concern id.
			int index = UnityEngine.Random.Range(0, RALLY_TEXT_COUNT_MAP[concernId].Value);
			return LocalizationCenter.GetTranslation(string.Format("RallyText/RallyText.{0}.{1}", concernId, index));
		}

		void ShowRelationshipChangeResult(ISignalParameters parameters)
		{
			StaffViewModel staff = parameters.GetParameter("StaffViewModel") as StaffViewModel;
			Vector3 worldPosition = (Vector3)parameters.GetParameter("WorldPosition");
			int candidate2PreviousRelationship = (int)parameters.GetParameter("Candidate2PreviousRelationship");
			int candidate2CurrentRelationship = (int)parameters.GetParameter("Candidate2CurrentRelationship");
			CandidateViewModel candidateViewModel = parameters.GetParameter("CandidateViewModel") as CandidateViewModel;
			PatronViewModel patronViewModel = parameters.GetParameter("PatronViewModel") as PatronViewModel;
			string text = parameters.GetParameter("Text") as string;

			GameObject go = pool.Request(KAPITAN_RELATIONSHIP_CHANGE_RESULT_PREFAB);
			RectTransform rectTransform = go.transform as RectTransform;
			rectTransform.anchoredPosition3D = ACTION_RESULT_POSITION;
			KapitanRelationshipResultView kapitanRelationshipResultView = go.GetComponent<KapitanRelationshipResultView>();
			Assertion.AssertNotNull(kapitanRelationshipResultView);
			// Both relationship values are unboxed as int, so they must be passed as int. The
			// candidate, patron and text are optional reads.
			kapitanRelationshipResultView.Init(candidate2PreviousRelationship, candidate2CurrentRelationship, candidateViewModel, patronViewModel, text,staff.CharacterAvatar);
		}

		void ShowStaffStatus(ISignalParameters parameters)
		{
			ShowStaffStatus(parameters, STAFF_STATUS_PREFAB);
		}

		/// <summary>
		/// Shared by plain staff status and candidate scandals status. The prefab passed in must
		/// carry a StaffStatusResultView. DistrictId is read with as, so it may be absent.
		/// </summary>
		void ShowStaffStatus(ISignalParameters parameters, string prefabName)
		{
			Vector3 worldPosition = (Vector3)parameters.GetParameter("WorldPosition");
			string staffAvatarName = (string)parameters.GetParameter("StaffAvatarName");
			string text = (string)parameters.GetParameter("Text");
			string districtId = parameters.GetParameter("DistrictId") as string;

			GameObject go = pool.Request(prefabName);
			RectTransform rectTransform = go.transform as RectTransform;
			// With an Index, panels stack downward from ACTION_STAFF_STATUS_POSITION. Index 0 sits
			// at y -176.6, and index 2 at -176.6 + 2 × -59.6 = -295.8. Without an Index, the panel
			// goes to the shared result position.
			if (parameters.HasParameter("Index"))
			{
				int index = (int)parameters.GetParameter("Index");
				rectTransform.anchoredPosition3D = new Vector3(ACTION_STAFF_STATUS_POSITION.x, ACTION_STAFF_STATUS_POSITION.y + (index * ACTION_RESULT_SPACING));
			} else
			{
				rectTransform.anchoredPosition3D = ACTION_RESULT_POSITION;
			}
			
			StaffStatusResultView staffStatusResultView = go.GetComponent<StaffStatusResultView>();
			Assertion.AssertNotNull(staffStatusResultView);
			staffStatusResultView.Init(staffAvatarName, text, districtId);
		}

		void ShowCandidateScandalsStatus(ISignalParameters parameters)
		{
			// Same parameters and layout as ShowStaffStatus, only with a different prefab.
			ShowStaffStatus(parameters, CANDIDATE_SCANDALS_RESULT_PREFAB);
		}

		void ShowTargettedStaffStatus(ISignalParameters parameters)
		{
			// Both avatars arrive as names in the parameters rather than from a StaffViewModel, so
			// this handler reads no staff object.
			string actorAvatarName = (string)parameters.GetParameter("ActorAvatar");
			string actionText = (string)parameters.GetParameter("ActionText");
			string targetAvatarName = (string)parameters.GetParameter("TargetAvatar");
			string statusText = (string)parameters.GetParameter("StatusText");

            GameObject go = pool.Request(TARGETTED_STAFF_STATUS_RESULT_PREFAB);
            RectTransform rectTransform = go.transform as RectTransform;
            rectTransform.anchoredPosition3D = ACTION_RESULT_POSITION;
            TargettedStaffStatusResultView targettedStaffStatusResultView = go.GetComponent<TargettedStaffStatusResultView>();
            Assertion.AssertNotNull(targettedStaffStatusResultView);
			targettedStaffStatusResultView.Init(actorAvatarName, actionText, targetAvatarName, statusText);
        }

		void ShowCandidateStatus(ISignalParameters parameters)
		{
			string actorAvatarName = (string)parameters.GetParameter("ActorAvatar");
			string actionText = (string)parameters.GetParameter("ActionText");
			// The target here is a candidate view model, which the view receives whole, while the
			// actor is still passed by avatar name.
			CandidateViewModel candidateViewModel= parameters.GetParameter("CandidateViewModel") as CandidateViewModel;
			string statusText = (string)parameters.GetParameter("StatusText");

            GameObject go = pool.Request(CANDIDATE_STATUS_RESULT_PREFAB);
            RectTransform rectTransform = go.transform as RectTransform;
            rectTransform.anchoredPosition3D = ACTION_RESULT_POSITION;
            CandidateStatusResultView candidateStatusResultView = go.GetComponent<CandidateStatusResultView>();
            Assertion.AssertNotNull(candidateStatusResultView);
			candidateStatusResultView.Init(actorAvatarName, actionText, candidateViewModel, statusText);
        }

		void ShowDistrictStatus(ISignalParameters parameters)
		{
			StaffViewModel staff = parameters.GetParameter("StaffViewModel") as StaffViewModel;
			Vector3 worldPosition = (Vector3)parameters.GetParameter("WorldPosition");
			// DistrictId and StatusText are cast, so each must be a string or null. ActionText is
			// optional.
			string districtId = (string)parameters.GetParameter("DistrictId");
			string statusText = (string)parameters.GetParameter("StatusText");
			string actionText = parameters.GetParameter("ActionText") as string;

			GameObject go = pool.Request(DISTRICT_STATUS_PREFAB);
			RectTransform rectTransform = go.transform as RectTransform;
			rectTransform.anchoredPosition3D = ACTION_RESULT_POSITION;
			DistrictStatusResultView districtStatusResultView = go.GetComponent<DistrictStatusResultView>();
			Assertion.AssertNotNull(districtStatusResultView);
			districtStatusResultView.Init(districtId, statusText, actionText, staff.CharacterAvatar);
		}

		/// <summary>
		/// Funds and logistics panels take identical parameters (Amount, Text, StaffViewModel) but
		/// use separate prefabs and view types.
		/// </summary>
		private void ShowFundsResult(ISignalParameters parameters)
		{
			StaffViewModel staff = parameters.GetParameter("StaffViewModel") as StaffViewModel;
			Vector3 worldPosition = (Vector3)parameters.GetParameter("WorldPosition");
			int amount = (int)parameters.GetParameter("Amount");
			string text = parameters.GetParameter("Text") as string;

			GameObject go = pool.Request(FUNDS_RESULT_PREFAB);
			RectTransform rectTransform = go.transform as RectTransform;
			rectTransform.anchoredPosition3D = ACTION_RESULT_POSITION;
			FundsResultView fundsResultView = go.GetComponent<FundsResultView>();
			Assertion.AssertNotNull(fundsResultView);
			fundsResultView.Init(amount, text, staff.CharacterAvatar);
		}

		private void ShowLogisticsResult(ISignalParameters parameters)
		{
			StaffViewModel staff = parameters.GetParameter("StaffViewModel") as StaffViewModel;
			Vector3 worldPosition = (Vector3)parameters.GetParameter("WorldPosition");
			int amount = (int)parameters.GetParameter("Amount");
			string text = parameters.GetParameter("Text") as string;

			GameObject go = pool.Request(LOGISTICS_RESULT_PREFAB);
			RectTransform rectTransform = go.transform as RectTransform;
			rectTransform.anchoredPosition3D = ACTION_RESULT_POSITION;
			LogisticsResultDisplay logisticsResultDisplay = go.GetComponent<LogisticsResultDisplay>();
			Assertion.AssertNotNull(logisticsResultDisplay);
			logisticsResultDisplay.Init(amount, text, staff.CharacterAvatar);
		}

		void ShowScandalStatus(ISignalParameters parameters)
		{
			StaffViewModel staff = parameters.GetParameter("StaffViewModel") as StaffViewModel;
			string actionText = parameters.GetParameter("ActionText") as string;
			Vector3 worldPosition = (Vector3)parameters.GetParameter("WorldPosition");
			// Color and Count are unboxed directly, so both must be present with exactly those
			// types. Count must be boxed as an int, not another numeric type.
			Color color = (Color)parameters.GetParameter("Color");
			int count = (int)parameters.GetParameter("Count");
			string statusText = (string)parameters.GetParameter("StatusText");

			GameObject go = pool.Request(SCANDAL_STATUS_PREFAB);
			RectTransform rectTransform = go.transform as RectTransform;
			rectTransform.anchoredPosition3D = ACTION_RESULT_POSITION;
			ScandalStatusView scandalStatusView = go.GetComponent<ScandalStatusView>();
			Assertion.AssertNotNull(scandalStatusView);
			scandalStatusView.Init(color, count, statusText, actionText,staff.CharacterAvatar);
		}

		#endregion
	}
}
