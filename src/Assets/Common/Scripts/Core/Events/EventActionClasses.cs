/*
 * Turns event-editor choices into UI display requests. Each class is one action, placed in an
 * editor category by its Group attribute. Execute reads the NamedString values set in the editor,
 * puts them on one of the static signals in GameSignals, and dispatches it. Signal parameters are
 * cleared before new ones are added, because each signal object is shared by every caller. Some
 * actions first resolve a sprite with SpritePool or fetch localized text, so the listener gets
 * ready-made content rather than raw ids.
 */
using Common;
using Common.Query;
using UnityEngine;
using Common.Signal;

namespace Game
{
	// CandidateActionClasses.
	//
	// Actions that are classified under the "Candidate" category in the 
	// event editor.

	[Group ("Candidate")]
	internal class AddCommandPointsDisplay : EventDisplayAction
	{
		/// <summary>
		/// Takes no editor values, so the signal is dispatched without setting any parameters.
		/// </summary>
		public override void Execute (EventsSystemViewModel eventsSystem)
		{
			GameSignals.ADD_EVENT_COMMAND_DISPLAY.Dispatch ();
		}
	}

	[Group ("Candidate")]
	internal class AddFundsDisplay : EventDisplayAction
	{
		public override void Execute (EventsSystemViewModel eventsSystem)
		{
			GameSignals.ADD_EVENT_FUNDS_DISPLAY.Dispatch ();
		}
	}

	// ConcernActionClasses
	// 
	// Actions that are classified under the "Concern" category in the 
	// event editor.

	[Group ("Concern")]
	internal class AddConcernDisplay : EventDisplayAction
	{
		[TextHint ("The district where the patron is found. Note that a districtID is used here. Not the name.")]
		[NotEmptyString]
		public NamedString districtId
		{
			get;
			set;
		}

		[NotEmptyString]
		public NamedString concernName
		{
			get;
			set;
		}

		public override void Execute (EventsSystemViewModel eventsSystem)
		{
			// These asserts check at run time the same rule the NotEmptyString attributes declare
			// on both properties.
			Assertion.AssertNotEmpty (districtId.Value);
			Assertion.AssertNotEmpty (concernName.Value);

			var signal = GameSignals.ADD_EVENT_CONCERN_DISPLAY;
			// The signal is a shared static, so parameters from an earlier use would otherwise
			// still be attached when this dispatch goes out.
			signal.ClearParameters ();
			signal.AddParameter ("DistrictId", districtId.Value);
			signal.AddParameter ("ConcernName", concernName.Value);
			signal.Dispatch ();

		}
	}

	[Group ("Concern")]
	public class AddConcernIcon : EventDisplayAction
	{
		[TextHint ("The concern icon to add. Applicable values are Education, Employment, Health, LawOrder, PublicWorks, Religion")]
		[ValidConcern]
		public NamedString concernId
		{
			get;
			set;
		}

		public override void Execute (EventsSystemViewModel eventsSystem)
		{
			Assertion.AssertNotNull (concernId.Value);

			// One concern id drives both lookups. For example, Health resolves the issue icon for
			// Health and the text key Concerns/Health.
			var sprite = SpritePool.ResolveSprite ("GetIssueIconSprite", concernId.Value);

			var signal = GameSignals.ADD_EVENT_ICON;
			signal.ClearParameters ();
			signal.AddParameter ("Sprite", sprite);
			signal.AddParameter ("Text", LocalizationCenter.GetTranslation ("Concerns/" + concernId.Value));
			signal.Dispatch ();
		}
	}

	// PatronActionClasses
	// 
	// Actions that are classified under the "Patron" category in the 
	// event editor.

	[Group ("Patron")]
	internal class AddPatronDisplayByType : EventDisplayAction
	{
		[TextHint ("The district where the patron is found. Note that a districtID is used here. Not the name.")]
		[NotEmptyString]
		public NamedString districtId
		{
			get;
			set;
		}
		
		[TextHint ("The type of the patron whose icon would be added. Applicable values are Funds, Influence, Popularity")]
		[NotEmptyString]
		public NamedString patronType
		{
			get;
			set;
		}

		public override void Execute (EventsSystemViewModel eventsSystem)
		{
			Assertion.AssertNotEmpty (districtId.Value);
			Assertion.AssertNotEmpty (patronType.Value);

			var signal = GameSignals.ADD_EVENT_PATRON_DISPLAY;
			signal.ClearParameters ();

			signal.AddParameter ("DistrictId", districtId.Value);

			// The editor stores the type as text such as Funds. It is converted before dispatch,
			// so listeners receive the converted patron type, not the string.
			var patron = PatronUtils.ConvertToPatronType (patronType.Value);
			signal.AddParameter ("PatronType", patron);

			signal.Dispatch ();
		}
	}

	[Group ("Patron")]
	public class AddPatronIconByType : EventDisplayAction
	{
		[TextHint ("The district where the patron is found. Note that a districtID is used here. Not the name.")]
		public NamedString districtId
		{
			get;
			set;
		}
		
		[TextHint ("The type of the patron whose icon would be added. Applicable values are Funds, Influence, Popularity")]
		public NamedString patronType
		{
			get;
			set;
		}
		
		public override void Execute (EventsSystemViewModel eventsSystem)
		{
			Assertion.AssertNotEmpty (districtId.Value);

			// This is the only action in this file that uses eventsSystem. It finds the district
			// in the current map, then the patron of the given type in that district, and shows
			// that patron's small avatar.
			var district = eventsSystem.ModelCenter.DistrictsManager.FindDistrictInCurrentMap (districtId.Value);
			var patron = district.FindPatronByType (PatronUtils.ConvertToPatronType(patronType.Value));
			var sprite = SpritePool.ResolveSprite ("GetSmallCharacterAvatarSprite", patron.AvatarId);

			var signal = GameSignals.ADD_EVENT_ICON;
			signal.ClearParameters ();
			signal.AddParameter ("Sprite", sprite);
			// The label is the localized name of the patron type. It is not read from the patron
			// found above.
			signal.AddParameter ("Text", PatronViewModel.ResolveLocalizedName (PatronUtils.ConvertToPatronType (patronType.Value)));
			signal.Dispatch ();
		}
	}

	// DistrictActionClasses
	// 
	// Actions that are classified under the "District" category in the 
	// event editor.

	[Group ("District")]
	public class AddDistrictIcon : EventDisplayAction
	{
		[NotEmptyString]
		public NamedString districtId
		{
			get;
			set;
		}

		public override void Execute (EventsSystemViewModel eventsSystem)
		{
			Assertion.AssertNotEmpty (districtId.Value);

			var sprite = SpritePool.ResolveSprite ("GetSmallDistrictIconSprite", districtId.Value);
			
			// The district's display name is not part of its id, so static district data is
			// queried for it. The text key becomes Districts/ followed by that display name.
			var request = QuerySystem.Start ("GetDistrictStaticData");
			request.AddParameter ("DistrictId", districtId.Value);
			var data = QuerySystem.Complete<DistrictStaticData> (request);

			var signal = GameSignals.ADD_EVENT_ICON;
			signal.ClearParameters ();
			signal.AddParameter ("Sprite", sprite);
			signal.AddParameter ("Text", LocalizationCenter.GetTranslation ("Districts/" + data.DisplayName));
			signal.Dispatch ();
		}
	}

	[Group ("District")]
	internal class AddOpponentScandalDisplay : EventDisplayAction
	{
		[TextHint ("Note that a districtID is used here. Not the name.")]
		[NotEmptyString]
		public NamedString districtId
		{
			get;
			set;
		}

		public override void Execute (EventsSystemViewModel eventsSystem)
		{
			// Same sequence as the other district displays: clear the shared signal, attach
			// DistrictId, dispatch.
			var signal = GameSignals.ADD_EVENT_OPPONENT_SCANDAL_DISPLAY;
			signal.ClearParameters ();
			signal.AddParameter ("DistrictId", districtId.Value);
			signal.Dispatch ();
		}
	}

	[Group ("District")]
	internal class AddReputationDisplay : EventDisplayAction
	{
		[NotEmptyString]
		public NamedString districtId
		{
			get;
			set;
		}

		public override void Execute (EventsSystemViewModel eventsSystem)
		{
			var signal = GameSignals.ADD_EVENT_REPUTATION_DISPLAY;
			signal.ClearParameters ();
			signal.AddParameter ("DistrictId", districtId.Value);
			signal.Dispatch ();
		}
	}

	[Group ("District")]
	internal class AddScandalDisplay : EventDisplayAction
	{
		[TextHint ("The district where the patron is found. Note that a districtID is used here. Not the name.")]
		[NotEmptyString]
		public NamedString districtId
		{
			get;
			set;
		}

		public override void Execute (EventsSystemViewModel eventsSystem)
		{
			var signal = GameSignals.ADD_EVENT_SCANDAL_DISPLAY;
			signal.ClearParameters ();
			signal.AddParameter ("DistrictId", districtId.Value);
			signal.Dispatch ();
		}
	}
		
	// StaffClasses
	// 
	// Actions that are classified under the "Staff" category in the 
	// event editor.
				
	[Group ("Staff")]
	internal class AddAllStaffDisplay : EventDisplayAction
	{
		public override void Execute (EventsSystemViewModel eventsSystem)
		{
			GameSignals.ADD_EVENT_ALL_STAFF_DISPLAY.Dispatch ();
		}
	}

	[Group ("Staff")]
	internal class AddSingleStaffDisplay : EventDisplayAction
	{
		[TextHint ("The staff ID of the staff to be displayed. Better a use a staff resolver for this like GetRandomStaff.")]
		[NotEmptyString]
		public NamedString staffId
		{
			get;
			set;
		}

		public override void Execute (EventsSystemViewModel eventsSystem)
		{
			Assertion.AssertNotEmpty (staffId.Value);

			// Only the staff id travels with the signal, under the key StaffId.
			var signal = GameSignals.ADD_EVENT_SINGLE_STAFF_DISPLAY;
			signal.ClearParameters ();
			signal.AddParameter ("StaffId", staffId.Value);
			signal.Dispatch ();
		}
	}
}
