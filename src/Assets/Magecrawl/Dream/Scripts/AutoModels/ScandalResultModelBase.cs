/*
 * Holds two flags, whether the result is scandalous and whether the scandal was revealed, with a
 * Clear command typed on ScandalResultViewModel; Bind creates both flags after the base Bind.
 */
using UnityEngine;

[DiagramInfo("PartyAnimals")]
public class ScandalResultViewModelBase : ViewModel {
	protected CommandWithSender<ScandalResultViewModel> _Clear;

	public P<bool> _ScandalousProperty;

	public P<bool> _ScandalRevealedProperty;

	public ScandalResultViewModelBase(ScandalResultControllerBase controller, bool initialize = true)
		: base((Controller)(object)controller, initialize)
	{
	}

	public ScandalResultViewModelBase()
		: base()
	{
	}

	public override void Bind()
	{
		base.Bind();
		_ScandalousProperty = new P<bool>((ViewModel)(object)this, "Scandalous");
		_ScandalRevealedProperty = new P<bool>((ViewModel)(object)this, "ScandalRevealed");
	}
}
