/*
 * Declares a patron's name, avatar id and type, a collection of relationship view models and a
 * collection of strings, plus one command that takes an UpdateRelationshipParams argument. Only
 * the relations collection is watched: Bind attaches a handler to it that forwards its changes to
 * an overridable method.
 */
using System;
using UnityEngine;

[DiagramInfo("PartyAnimals")]
public class PatronViewModelBase : ViewModel {
	protected CommandWithSenderAndArgument<PatronViewModel, UpdateRelationshipParams> _UpdateRelationship;

	public P<string> _NameProperty;

	public P<string> _AvatarIdProperty;

	public P<PatronType> _TypeProperty;

	public ModelCollection<RelationshipViewModel> _RelationsProperty;

	public ModelCollection<string> _CollectionProperty;

	public PatronViewModelBase(PatronControllerBase controller, bool initialize = true)
		: base((Controller)(object)controller, initialize)
	{
	}

	public PatronViewModelBase()
		: base()
	{
	}

	public override void Bind()
	{
		base.Bind();
		_NameProperty = new P<string>((ViewModel)(object)this, "Name");
		_AvatarIdProperty = new P<string>((ViewModel)(object)this, "AvatarId");
		_TypeProperty = new P<PatronType>((ViewModel)(object)this, "Type");
		_RelationsProperty = new ModelCollection<RelationshipViewModel>((ViewModel)(object)this, "Relations");
		// The handler is attached right after the collection is created, so every later change to
		// Relations reaches RelationsCollectionChanged; Collection gets no such hook.
		_RelationsProperty.CollectionChanged += RelationsCollectionChanged;
		_CollectionProperty = new ModelCollection<string>((ViewModel)(object)this, "Collection");
	}

	/// <summary>
	/// Empty here; a subclass overrides it to respond to the change arguments of Relations.
	/// </summary>
	protected virtual void RelationsCollectionChanged(System.Collections.Specialized.NotifyCollectionChangedEventArgs args) {
	}
}
