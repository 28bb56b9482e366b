/*
 * Keeps one StaffTokenView per staff member in step with the candidate's staff list. On add, it
 * creates a token, gets an avatar by query, stores the token in staffTokenList and announces its
 * input element by signal. On remove, it undoes those steps and kills the token's swarm item. The
 * other methods loop over staffTokenList to enable, disable, move, start or animate tokens, or to
 * check that all tokens are idle. Money and command point changes are passed on as signals
 * carrying the candidate.
 */
using UnityEngine;
using Common;
using Common.Signal;
using Game;
using Common.Query;
using UnityEngine.UI;

public class CandidateInvisibleView : CandidateInvisibleViewViewBase, IRecyclable {

	private SwarmItem swarm;

    private const string STAFF_TOKEN_VIEW = "StaffTokenView";

    private Common.Utils.SimpleList<StaffTokenView> staffTokenList = new Common.Utils.SimpleList<StaffTokenView>();

    public CandidateInvisibleView() {
    }

    #region Unity callbacks

    public override void Awake() {
        base.Awake();
		swarm = GetComponent<SwarmItem>();
		Assertion.AssertNotNull(swarm);
    }

    #endregion

    #region BindingCallbacks

    /// <summary>
    /// The avatar is requested by the staff's Avatar name and registered on the new token before
    /// the input layer learns about it.
    /// </summary>
    public override void StaffListAdded(StaffViewModel staff) {
        base.StaffListAdded(staff);

		var view = (StaffTokenView) InstantiateView(STAFF_TOKEN_VIEW, staff);
		view.gameObject.name = staff.Name + ".TokenView";

		var queryRequest = QuerySystem.Start("RequestStaffTokenAvatar");
		queryRequest.AddParameter("StaffAvatarName", staff.Avatar);
		StaffTokenAvatar staffTokenAvatar = QuerySystem.Complete<StaffTokenAvatar>(queryRequest);
		view.RegisterAvatar( staffTokenAvatar );

        this.staffTokenList.Add(view);

		Signal signal;

		signal = GameSignals.ADD_STAFF_INPUT_LAYER_ELEMENT;
		signal.ClearParameters();
        signal.AddParameter("InputLayerElement", view.GetComponent<InputLayerElement>());
        signal.Dispatch();
    }

    /// <summary>
    /// Order matters: the avatar is returned by signal before ClearAvatar, because the signal
    /// carries view.Avatar. The swarm item is killed last, after the input element is removed.
    /// </summary>
    public override void StaffListRemoved(StaffViewModel item) {
        base.StaffListRemoved(item);

        var view = FindTokenView(item);
        Assertion.AssertNotNull(view);

        view.Unbind();
        this.staffTokenList.Remove(view);

		// return avatar

		Signal signal;

		signal = GameSignals.RETURN_STAFF_TOKEN_AVATAR;
		signal.ClearParameters();
		signal.AddParameter("StaffTokenAvatar", view.Avatar);
		signal.Dispatch();

        view.ClearAvatar();

        // remove InputLayerElement
		signal = GameSignals.REMOVE_STAFF_INPUT_LAYER_ELEMENT;
		signal.ClearParameters();
        signal.AddParameter("InputLayerElement", view.GetComponent<InputLayerElement>());
        signal.Dispatch();

        SwarmItem swarm = view.GetComponent<SwarmItem>();
        Assertion.AssertNotNull(swarm);
        swarm.Kill();
    }

    public void NotifySetupFinished() {
		for (int i = 0; i < this.staffTokenList.Count; i++) {
            StaffTokenView staffTokenView = this.staffTokenList[i];
			staffTokenView.NotifySetupFinished();
		}
	}

    /// <summary>
    /// Every token's staff must have a non-empty CurrentDistrict, which the assertion checks before
    /// the instant move.
    /// </summary>
    public void MoveStaffTokensToCurrentDistrict() {
        for (int i = 0; i < this.staffTokenList.Count; i++) {
            StaffTokenView staffTokenView = this.staffTokenList[i];
            Assertion.AssertNotEmpty(staffTokenView.Staff.CurrentDistrict);
            staffTokenView.ExecuteMoveInstantly(staffTokenView.Staff.CurrentDistrict);
        }
    }

    /// <summary>
    /// Searches ChildViews, not staffTokenList, comparing Identifiers. It returns null when nothing
    /// matches and casts a match to StaffTokenView.
    /// </summary>
    public StaffTokenView FindTokenView(StaffViewModel model) {
        for (int i = 0; i < this.ChildViews.Count; i++) {
            var view = ChildViews[i];
            if (model.Identifier.Equals(view.ViewModelObject.Identifier)) {
                return (StaffTokenView) view;
            }
        }
        return null;
    }

    public override void NameChanged(string value) {
        base.NameChanged(value);
    }

    public void EnableStaff() {
         for (int i = 0; i < staffTokenList.Count; i++) {
            staffTokenList[i].MarkAsUsable();
        }
    }

    public void DisableStaff() {
        for (int i = 0; i < staffTokenList.Count; i++) {
            staffTokenList[i].MarkAsUnusable();
        }
    }

    public override void MoneyChanged(int value) {
        base.MoneyChanged(value);
        Signal signal = GameSignals.CANDIDATE_MONEY_CHANGED;
        signal.AddParameter("CandidateViewModel", this.Candidate);
        signal.Dispatch();
    }

    public override void CommandPointsChanged(int value) {
		Signal signal = GameSignals.COMMAND_POINTS_CHANGED;
		signal.AddParameter("CandidateViewModel", this.Candidate);
		signal.Dispatch();
    }

    #endregion

	/// <summary>
	/// When the view is killed, the object is deactivated. When the object needs to be used again,
	/// call the Recycle method to activate it, and also enable tweens if needed.
	/// </summary>
	public void Recycle() {
		swarm.Recycle();
	}

    /// <summary>
    /// Returns true for an empty list. Otherwise it stops at the first token that is not idle.
    /// </summary>
    public bool AreAllStaffIdle() {
        for (int i = 0; i < staffTokenList.Count; i++) {
            if (!staffTokenList[i].IsIdle()) {
                return false;
            }
        }
        return true;
    }

    public void StartAllStaffBehaviour() {
        for (int i = 0; i < staffTokenList.Count; i++) {
            staffTokenList[i].StartBehaviour();
        }
    }

    /// <summary>
    /// Compares ids with districtId.Equals, so districtId must not be null. A staff member whose
    /// CurrentDistrict is null simply does not match.
    /// </summary>
    public void AnimateStaffInDistrict(string districtId) {
        for (int i = 0; i < staffTokenList.Count; i++) {
            StaffTokenView staffTokenView = this.staffTokenList[i];

            // if staff is in district, animate
            if (districtId.Equals(staffTokenView.Staff.CurrentDistrict)) {
                staffTokenView.DoGenericAction();
            }
        }
    }
}
