/*
 * Unity view base over the QuickPlaySettings view model, which it gets by resolving
 * QuickPlaySettingsController from GameManager.Container. Bind first runs the base binding. It
 * then adds a property binding for difficulty, campaign length and starting funds, each only if
 * its flag is on. Every change goes to the matching empty virtual handler, which subclasses
 * override.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class QuickPlaySettingsViewViewBase : QuickPlaySettingsViewBase
{
	

	public override ViewModel CreateModel()
	{
		return base.RequestViewModel(GameManager.Container.Resolve<QuickPlaySettingsController>());
	}



	public override void Bind()
	{
		base.Bind();
		if(_BindDifficulty)
		{
			ViewBindings.BindProperty(this, QuickPlaySettings._DifficultyProperty, DifficultyChanged, true);
		}
		if(_BindCampaignLength)
		{
			ViewBindings.BindProperty(this, QuickPlaySettings._CampaignLengthProperty, CampaignLengthChanged, true);
		}
		if(_BindStartingFunds)
		{
			ViewBindings.BindProperty(this, QuickPlaySettings._StartingFundsProperty, StartingFundsChanged, true);
		}
	}

	/// <summary>
	/// Each flag is read only when Bind runs, so clearing one before then leaves that handler
	/// unbound.
	/// </summary>
	[UFToggleGroup("Difficulty")]
	[HideInInspector]
	[UFRequireInstanceMethod("DifficultyChanged")]
	public bool _BindDifficulty = true;

	[UFToggleGroup("CampaignLength")]
	[HideInInspector]
	[UFRequireInstanceMethod("CampaignLengthChanged")]
	public bool _BindCampaignLength = true;

	[UFToggleGroup("StartingFunds")]
	[HideInInspector]
	[UFRequireInstanceMethod("StartingFundsChanged")]
	public bool _BindStartingFunds = true;


	public virtual void DifficultyChanged(string value)
	{
		
	}

	public virtual void CampaignLengthChanged(int value)
	{
		
	}

	public virtual void StartingFundsChanged(int value)
	{
		
	}
}
