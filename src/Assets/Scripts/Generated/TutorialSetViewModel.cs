/*
 * Holds one tutorial set's String id and Int32 open count. Bind creates them after the base Bind,
 * and they stay null before Bind runs.
 */
using System;

[DiagramInfo("PartyAnimals")]
public class TutorialSetViewModelBase : ViewModel
{
    public TutorialSetViewModelBase(
        TutorialSetControllerBase controller,
        bool initialize=true) : base(controller, initialize) { }

    public TutorialSetViewModelBase() { }

    public P<String> _IdProperty;
    public P<Int32> _OpenCountProperty;

    public override void Bind()
    {
        base.Bind();
        _IdProperty = new P<String>(this, "Id");
        _OpenCountProperty = new P<Int32>(this, "OpenCount");
    }
}
