/*
 * Holds the currently selected district and a ModelCenterViewModel. Its commands select a
 * district, clear the selection and show district info, and each is typed on
 * DistrictSelectionManagerViewModel.
 */
using UnityEngine;

[DiagramInfo("PartyAnimals")]
public class DistrictSelectionManagerViewModelBase : ViewModel {
	protected CommandWithSenderAndArgument<DistrictSelectionManagerViewModel, DistrictViewModel> _SelectDistrict;

	protected CommandWithSender<DistrictSelectionManagerViewModel> _ClearSelectedDistrict;

	protected CommandWithSender<DistrictSelectionManagerViewModel> _ShowDistrictInfo;

	public P<DistrictViewModel> _SelectedDistrictProperty;

	public P<ModelCenterViewModel> _ModelCenterProperty;

	public DistrictSelectionManagerViewModelBase(DistrictSelectionManagerControllerBase controller, bool initialize = true)
		: base((Controller)(object)controller, initialize)
	{
	}

	public DistrictSelectionManagerViewModelBase()
		: base()
	{
	}

	/// <summary>
	/// Only two fields are created here, after the base Bind; SelectedDistrict and ModelCenter are
	/// null until this method runs.
	/// </summary>
	public override void Bind()
	{
		base.Bind();
		_SelectedDistrictProperty = new P<DistrictViewModel>((ViewModel)(object)this, "SelectedDistrict");
		_ModelCenterProperty = new P<ModelCenterViewModel>((ViewModel)(object)this, "ModelCenter");
	}
}
