/*
 * Pooled funds token that refills on each end-of-week signal and refills from reputation when the
 * reputation-update signal changes. Init subscribes to the end-of-week signal and Recycle
 * unsubscribes, so each Init should pair with one Recycle.
 */
using Common;
using Common.Signal;
using Game;
using UnityEngine;
using UI = UnityEngine.UI;

public class FundsTokenView : FundsTokenViewViewBase, IRecyclable 
{
    private SwarmItem swarm;

    public override void Awake() 
    {
        base.Awake();
        swarm = GetComponent<SwarmItem>();
        Assertion.AssertNotNull(swarm);
    }

    public void Init()
    {
        GameSignals.END_OF_WEEK.AddListener(OnEndOfWeek);
    }

    public void Recycle() 
    {
        swarm.Recycle();
        GameSignals.END_OF_WEEK.RemoveListener(OnEndOfWeek);
    }

    private void OnEndOfWeek(ISignalParameters parameters) 
    {
        ExecuteRefill();
    }
    
    public override void ReputationUpdateSignalChanged(int value) 
    {
        ExecuteRefillBasedFromReputation();
    }
}
