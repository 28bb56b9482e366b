/*
 * Shows one scandal's tokens in an event view and animates them when that scandal changes. Init
 * binds the scandal and draws it; the EVENT_SCANDAL_CHANGED listener, added in Awake and removed
 * in OnDestroy, ignores signals for other scandals by reference comparison and animates from the
 * previous to the current value over animationDuration seconds.
 */
using Common;
using Common.Signal;
using UnityEngine;

namespace Game
{
	internal class EventScandalDisplay : EventDisplay
	{
		[SerializeField]
		private ScandalTokenDisplay tokenDisplay;
		
		[SerializeField]
		private float animationDuration = 2.0f;
		
		private ScandalViewModel scandal;
		
		
		private void Awake()
		{
			Assertion.AssertNotNull(tokenDisplay);
			GameSignals.EVENT_SCANDAL_CHANGED.AddListener(OnScandalChanged);
		}
		
		
		private void OnDestroy()
		{
			GameSignals.EVENT_SCANDAL_CHANGED.RemoveListener(OnScandalChanged);
		}
		
		
		public void Init(ScandalViewModel scandal)
		{
			this.scandal = scandal;
			Assertion.AssertNotNull(this.scandal);
			
			UpdateDisplay();
		}
		
		
		public override void UpdateDisplay()
		{
			tokenDisplay.UpdateDisplay(scandal);
		}
		
		
		private void OnScandalChanged(ISignalParameters parameters)
		{
			ScandalViewModel parameterScandal = 
				parameters.GetParameter("ScandalViewModel") as ScandalViewModel;
			if (scandal != parameterScandal)
			{
				return;
			}
			
			// The values are unboxed with casts, so the signal must carry them as int.
			int previousValue = (int)parameters.GetParameter("PreviousValue");
			int currentValue = (int)parameters.GetParameter("CurrentValue");
			
			tokenDisplay.AnimateDisplay(previousValue, currentValue, animationDuration);
		}
	}
}
