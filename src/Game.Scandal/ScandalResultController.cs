/*
 * After the base clear, resets a scandal result's Scandalous and ScandalRevealed flags to false.
 * When given null, it returns without touching them.
 */
using Game;

public class ScandalResultController : ScandalResultControllerBase
{
	override public void  InitializeScandalResult(ScandalResultViewModel scandalResult)
	{
	}

	override public void  Clear(ScandalResultViewModel scandalResult)
	{
		base.Clear(scandalResult);

        if (scandalResult == null)
        {
            return;
        }
        scandalResult.Scandalous = false;
		scandalResult.ScandalRevealed = false;
	}
}
