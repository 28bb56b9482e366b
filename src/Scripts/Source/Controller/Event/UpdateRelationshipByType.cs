/*
 * Changes the relationship between the current candidate and the patron of a given type in one
 * district, then signals the before and after values. The type arrives as text and is turned into
 * a patron type by PatronUtils.ConvertToPatronType. The same conversion is used in Execute and in
 * the icon and hover-text lookups, which return the patron's small avatar and its localized type
 * name.
 */
using Common;
using Common.Query;
using Common.Signal;

namespace Game {

	[Group("Patron")]
	class UpdateRelationshipByType : EventAction {

		[TextHint("The district where the patron is found. Note that a districtID is used here. Not the name.")]
		public NamedString districtId { get; set; }

		[TextHint("The type of the patron whose relationship would be updated. Applicable values are Funds, Influence, Popularity")]
		public NamedString patronType { get; set; }

		[TextHint("The amount of relationship change. Use positive value to add relationship, negative value to reduce relationship.")]
		[NotZero]
		public NamedInt amount { get; set; }

		public PatronController patronController { get; set; }

		private UpdateRelationshipParams updateRelationshipParams = new UpdateRelationshipParams();
		
		public UpdateRelationshipByType() {
		}

		public override bool CanExecute(out string reason) {
			reason = null;
			return true;
		}

		public override void Execute() {
			Assertion.AssertNotEmpty (districtId.Value, "districtId");
			Assertion.AssertNotEmpty (patronType.Value, "patronType");
			// The district is found through the "GetDistrictIslandView" query keyed by
			// "DistrictId", and FindPatronByType returns a single patron for the converted type.
			IQueryRequest request = QuerySystem.Start ("GetDistrictIslandView");
			request.AddParameter ("DistrictId", districtId.Value);
			DistrictIslandView islandView = QuerySystem.Complete<DistrictIslandView> (request);
			DistrictViewModel district = islandView.District;
			PatronViewModel patron = district.FindPatronByType (PatronUtils.ConvertToPatronType (patronType.Value));
			// The relationship model is kept so its Value can be read again after the update.
			// previousValue is taken first, so the signal carries the before and after of the same
			// model.
			RelationshipViewModel relationship = patron.FindRelationship (CurrentCandidate.Identifier);
			int previousValue = relationship.Value;

			// The shared params object is overwritten on each call, and IsSilent is reset to false
			// each time.
			updateRelationshipParams.CandidateId = CurrentCandidate.Identifier;
			updateRelationshipParams.ChangeValue = amount.Value;
			updateRelationshipParams.IsSilent = false;
			patronController.UpdateRelationship (patron, updateRelationshipParams);

			Common.Signal.Signal signal = GameSignals.EVENT_RELATIONSHIP_CHANGED;
			signal.ClearParameters ();
			signal.AddParameter ("PatronViewModel", patron);
			signal.AddParameter ("PreviousValue", previousValue);
			signal.AddParameter ("CurrentValue", relationship.Value);
			signal.Dispatch ();
		}

		public override string GenerateEffectLabel() {
			return "<a name=\"PatronRelationship\"><quad class=\"patron\"></a>" + TextUtils.AsSignedText(this.amount.Value);
		}

		public override UnityEngine.Sprite GetIconSprite () {
			// The icon lookup goes through the candidate's districts manager and only the current
			// map's districts, rather than the query used in Execute.
			DistrictsManagerViewModel dm = CurrentCandidate.ParentCandidatesManager.ParentModelCenter.DistrictsManager;
			DistrictViewModel d = dm.FindDistrictInCurrentMap (this.districtId.Value);
			PatronViewModel p = d.FindPatronByType (PatronUtils.ConvertToPatronType(this.patronType.Value));
			return SpritePool.ResolveSprite ("GetSmallCharacterAvatarSprite", p.AvatarId);
		}

		/// <summary>
		/// The result depends only on patronType, so it needs no district or candidate to be set.
		/// </summary>
		public override string GetIconHoverText () {
			return PatronViewModel.ResolveLocalizedName (PatronUtils.ConvertToPatronType (this.patronType.Value));
		}
	}
	
}
