/*
 * Executes AI hops on EXECUTE_HOP by clearing the model, setting staff and district from the
 * signal, and calling ExecuteDoHop, with no action signals around it.
 */
using Game;
using Common;
using Common.Signal;

public class AiHopView : AiHopViewViewBase {
	public AiHopView () {}
	
	public override void Awake() {
		base.Awake();
		
		GameSignals.EXECUTE_HOP.AddListener(Execute);
	}
	
	public override void OnDestroy () {
		base.OnDestroy();
		
		GameSignals.EXECUTE_HOP.RemoveListener(Execute);
	}
	
	private void Execute(ISignalParameters parameters) {
		ExecuteClear();
		
		StaffViewModel staff = (StaffViewModel) parameters.GetParameter("StaffViewModel");
		ExecuteSetStaff(staff);
		
		DistrictViewModel district = (DistrictViewModel) parameters.GetParameter("District");
		ExecuteSetDistrict(district);
		
		ExecuteDoHop();
	}
	
	/// <summary>
	/// This empty override skips the base call, so nothing runs after a hop.
	/// </summary>
	public override void DoHopExecuted () {
	}
}
