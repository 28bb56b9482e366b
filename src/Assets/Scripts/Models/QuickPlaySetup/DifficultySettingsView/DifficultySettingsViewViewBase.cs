/*
 * Unity view base over the model-center view model from ModelCenterController. Bind runs the base
 * binding first. It then binds the opponent type and difficulty properties, each only if its flag
 * is on, so that string changes reach the empty virtual handlers that subclasses override.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class DifficultySettingsViewViewBase : ModelCenterViewBase
{
	

	public override ViewModel CreateModel()
	{
		return base.RequestViewModel(GameManager.Container.Resolve<ModelCenterController>());
	}



	public override void Bind()
	{
		base.Bind();
		// Opponent type is bound before difficulty, so when both flags are on their handlers are
		// registered in that order.
		if(_BindOpponentType)
		{
			ViewBindings.BindProperty(this, ModelCenter._OpponentTypeProperty, OpponentTypeChanged, true);
		}
		if(_BindDifficulty)
		{
			ViewBindings.BindProperty(this, ModelCenter._DifficultyProperty, DifficultyChanged, true);
		}
	}

	[UFToggleGroup("OpponentType")]
	[HideInInspector]
	[UFRequireInstanceMethod("OpponentTypeChanged")]
	public bool _BindOpponentType = true;

	[UFToggleGroup("Difficulty")]
	[HideInInspector]
	[UFRequireInstanceMethod("DifficultyChanged")]
	public bool _BindDifficulty = true;


	public virtual void OpponentTypeChanged(string value)
	{
		
	}

	public virtual void DifficultyChanged(string value)
	{
		
	}
}
