/*
 * When fund-raising completes, closes the panel, resolves the staff's token through the query
 * system, plays the token's fund-raising animation and dispatches a funds popup at its world
 * position.
 */
using UnityEngine;
using UnityEngine.UI;

using Common.Query;
using Common.Signal;
using Game;

public class DonView : DonViewViewBase
{
    public override void SetDistrictExecuted()
    {
        base.SetDistrictExecuted();
    }

    public override void DoDonExecuted()
    {
		GameSignals.CLOSE_DON_ACTION_PANEL.Dispatch();

		IQueryRequest request = QuerySystem.Start("ResolveStaffTokenView");
		request.AddParameter("StaffViewModel", Don.Staff);
		StaffTokenView staffView = QuerySystem.Complete<StaffTokenView>(request);

		DoAfterExecution(Don, staffView);
    }

	public static void DoAfterExecution(DonViewModel don, StaffTokenView staffView)
	{
		staffView.RaiseFunds();
		
		Signal effectSignal = GameSignals.SHOW_FUNDS_RESULT;
		effectSignal.ClearParameters();
		effectSignal.AddParameter("WorldPosition", staffView.WorldPosition);
		// The amount is a fixed literal, not read from the Don view model.
		effectSignal.AddParameter("Amount", 10000);
		effectSignal.Dispatch();
	}
}
