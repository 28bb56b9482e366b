using UnityEngine;

public class DistrictIssuesViewViewBase : DistrictIssuesViewBase
{

    public override ViewModel CreateModel()
    {
        var model = RequestViewModel(GameManager.Container.Resolve<DistrictIssuesController>());
        return model;
    }
    /// <summary>
    /// Binds all bindings in this view.  Only applicable for self-bound views.
    /// </summary>
    public override void Bind()
    {
        // Adds no bindings of its own; only those made by the base apply.
        base.Bind();
    }
}
