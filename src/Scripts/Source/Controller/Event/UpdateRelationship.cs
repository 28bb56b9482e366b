/*
 * Changes a named patron's relationship with the current candidate in one district by a signed
 * amount. Execute finds the district through the "GetDistrictIslandView" query and the patron by
 * name, then hands the change to the injected patronController. GetIconSprite finds the same
 * patron through the districts manager and returns its small avatar sprite.
 */
using Common;
using Common.Query;
using UnityEngine;

namespace Game {

	[Group("Patron")]
	class UpdateRelationship : EventAction {
		[TextHint("The district where the patron is found. Note that a districtID is used here. Not the name.")]
		public NamedString districtId { get; set; }
		[TextHint("The name of the patron. Patron names can be found in the XML file for the district. For example, SummerIslandDistricts.xml")]
		[NotEmptyString]
		[PatronMustExist]
		public NamedString patronName { get; set; }
		[TextHint("The amount of relationship change. Use positive value to add relationship, negative value to reduce relationship.")]
		[NotZero]
		public NamedInt amount { get; set; }

		public PatronController patronController { get; set; }

		/// <summary>
		/// One params object is kept per action and reused across calls; Execute overwrites each of
		/// the three fields it sets every time.
		/// </summary>
		private UpdateRelationshipParams updateRelationshipParams = new UpdateRelationshipParams ();

		public UpdateRelationship() {
		}

		public override bool CanExecute(out string reason) {
			reason = null;
			return true;
		}

		public override void Execute() {
			Assertion.AssertNotEmpty (districtId.Value, "districtId");
			Assertion.AssertNotEmpty (patronName.Value, "patronName");
			IQueryRequest request = QuerySystem.Start ("GetDistrictIslandView");
			request.AddParameter ("DistrictId", districtId.Value);
			DistrictIslandView islandView = QuerySystem.Complete<DistrictIslandView> (request);
			DistrictViewModel district = islandView.District;
			// The patron is looked up in the district returned by the query, by its exact name.
			PatronViewModel patron = district.FindPatronByName (patronName.Value);
			// The change always targets the current candidate's relationship with the patron.
			updateRelationshipParams.CandidateId = CurrentCandidate.Identifier;
			updateRelationshipParams.ChangeValue = amount.Value;
			updateRelationshipParams.IsSilent = false;
			patronController.UpdateRelationship (patron, updateRelationshipParams);
		}

		public override string GenerateEffectLabel() {
			return "<a name=\"PatronRelationship\"><quad class=\"patron\"></a>" + TextUtils.AsSignedText(this.amount.Value);
		}

		public override Sprite GetIconSprite () {
			// This reaches the districts manager through the candidate's parent managers instead
			// of the query used in Execute, and searches only the districts of the current map.
			DistrictsManagerViewModel dm = CurrentCandidate.ParentCandidatesManager.ParentModelCenter.DistrictsManager;
			DistrictViewModel d = dm.FindDistrictInCurrentMap (this.districtId.Value);
			PatronViewModel p = d.FindPatronByName (this.patronName.Value);
			// The assertion carries the patron name in its message and runs before AvatarId is
			// read.
			Assertion.AssertNotNull (p, "Patron not found: " + this.patronName.Value);
			return SpritePool.ResolveSprite ("GetSmallCharacterAvatarSprite", p.AvatarId);
		}
	}

}
