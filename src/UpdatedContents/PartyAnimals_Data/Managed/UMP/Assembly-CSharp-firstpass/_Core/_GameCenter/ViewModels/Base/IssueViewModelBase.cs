/*
 * Holds an issue's name and integer value; both fields stay null until Bind, which lets the base
 * class bind and then creates each with this view model and a name.
 */
using System;

[DiagramInfo("PartyAnimals")]
public class IssueViewModelBase : ViewModel
{
    public IssueViewModelBase(
        IssueControllerBase controller,
        bool initialize=true) : base(controller, initialize) { }

    public IssueViewModelBase() { }

    public P<string> _NameProperty;
    public P<int> _ValueProperty;

    public override void Bind()
    {
        base.Bind();
        _NameProperty = new P<string>(this, "Name");
        _ValueProperty = new P<int>(this, "Value");
    }
}
