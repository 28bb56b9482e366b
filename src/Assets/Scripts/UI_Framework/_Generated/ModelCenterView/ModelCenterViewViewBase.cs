/*
 * Connects a model-center view to ModelCenterController from GameManager.Container, with no
 * bindings beyond base.Bind.
 */
using UnityEngine;
using UnityEngine.UI;

public class ModelCenterViewViewBase : ModelCenterViewBase
{
    
    
    public override ViewModel CreateModel()
    {
        return RequestViewModel(GameManager.Container.Resolve<ModelCenterController>());
    }
    
    public override void Bind()
    {
        base.Bind();
    }
    
}
