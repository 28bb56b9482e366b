/// <summary>
/// Creates scandal-result view models, forwards Initialize to the abstract InitializeScandalResult,
/// and declares one empty Clear command. Unlike the other controllers here, it injects no other
/// controller.
/// </summary>
public abstract class ScandalResultControllerBase : Controller 
{
	public abstract void InitializeScandalResult(ScandalResultViewModel scandalResult);

	public override ViewModel CreateEmpty() 
	{
		return new ScandalResultViewModel(this, true);
	}
	
	public virtual ScandalResultViewModel CreateScandalResult() 
	{
		return (ScandalResultViewModel) this.Create();
	}
	
	public override void Initialize(ViewModel viewModel) 
	{
		this.InitializeScandalResult((ScandalResultViewModel) viewModel);
	}

	public virtual void Clear(ScandalResultViewModel scandalResult) {}


}
