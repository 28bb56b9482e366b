/*
 * Holds a staff member's state: salary, loyalty, type, name, district, avatars, move and action
 * counts and limits, terror and disable counts, sound signal names and a bonus collection. Bind
 * lets the base class bind, creates every field with this view model and a name, hooks the bonus
 * collection to an empty virtual handler, and then builds the two derived flags, Terrorized and
 * Disabled. Each flag comes from a virtual compute method and a virtual list of dependents, both
 * handed to ToComputed; the Reset methods keep the result in a private field and dispose the
 * earlier one before building anew.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.Specialized;

[DiagramInfo("PartyAnimals")]
public class StaffViewModelBase : ViewModel
{
    public StaffViewModelBase(
        StaffControllerBase controller,
        bool initialize=true) : base(controller, initialize) { }

    public StaffViewModelBase() { }

    public P<int> _SalaryProperty;
    public P<bool> _SalaryPaidProperty;
    public P<int> _LoyaltyProperty;
    public P<StaffType> _TypeProperty;
    public P<string> _NameProperty;
    public P<string> _CurrentDistrictProperty;
    public P<string> _AvatarProperty;
    /// <summary>
    /// These four keep a lowercase first letter in both field and name string, e.g. "moveCount",
    /// unlike the other fields.
    /// </summary>
    public P<int> _moveCountProperty;
    public P<int> _actionCountProperty;
    public P<int> _maxMoveCountProperty;
    public P<int> _maxActionCountProperty;
    public P<int> _CommandPriceProperty;
    public P<int> _TerrorCountProperty;
    public P<int> _DisableCountProperty;
    public P<int> _ActionTurnsCountProperty;
    public P<string> _CharacterAvatarProperty;
    public P<string> _AbilityDescriptionProperty;
    public P<string> _MoveSoundSignalProperty;
    public P<string> _ResponseSoundSignalProperty;
    public P<bool> _TerrorizedProperty;
    public P<bool> _DisabledProperty;
    public ModelCollection<CandidateBonusViewModel> _BonusesProperty;
    /// <summary>
    /// Results of the latest ToComputed calls; null until the first Reset, which Bind performs.
    /// </summary>
    private IDisposable _TerrorizedDisposable;
    private IDisposable _DisabledDisposable;

    public override void Bind()
    {
        base.Bind();
        _SalaryProperty = new P<int>(this, "Salary");
        _SalaryPaidProperty = new P<bool>(this, "SalaryPaid");
        _LoyaltyProperty = new P<int>(this, "Loyalty");
        _TypeProperty = new P<StaffType>(this, "Type");
        _NameProperty = new P<string>(this, "Name");
        _CurrentDistrictProperty = new P<string>(this, "CurrentDistrict");
        _AvatarProperty = new P<string>(this, "Avatar");
        _moveCountProperty = new P<int>(this, "moveCount");
        _actionCountProperty = new P<int>(this, "actionCount");
        _maxMoveCountProperty = new P<int>(this, "maxMoveCount");
        _maxActionCountProperty = new P<int>(this, "maxActionCount");
        _CommandPriceProperty = new P<int>(this, "CommandPrice");
        _TerrorCountProperty = new P<int>(this, "TerrorCount");
        _DisableCountProperty = new P<int>(this, "DisableCount");
        _ActionTurnsCountProperty = new P<int>(this, "ActionTurnsCount");
        _CharacterAvatarProperty = new P<string>(this, "CharacterAvatar");
        _AbilityDescriptionProperty = new P<string>(this, "AbilityDescription");
        _MoveSoundSignalProperty = new P<string>(this, "MoveSoundSignal");
        _ResponseSoundSignalProperty = new P<string>(this, "ResponseSoundSignal");
        _TerrorizedProperty = new P<bool>(this, "Terrorized");
        _DisabledProperty = new P<bool>(this, "Disabled");
        _BonusesProperty = new ModelCollection<CandidateBonusViewModel>(this, "Bonuses");
        _BonusesProperty.CollectionChanged += BonusesCollectionChanged;
        // Must follow the field creation above: the dependents lists yield _TerrorCountProperty
        // and _DisableCountProperty, which would still be null earlier.
        ResetTerrorized();
        ResetDisabled();
    }

    protected virtual void BonusesCollectionChanged(NotifyCollectionChangedEventArgs args) { }

    public virtual void ResetTerrorized()
    {
        // Disposing the earlier result first means a repeated call replaces it instead of leaving
        // it alongside the new one.
        if (_TerrorizedDisposable != null)
            _TerrorizedDisposable.Dispose();
        // ToArray enumerates the dependents once, at this call, so a changed
        // GetTerrorizedDependents override takes effect only on the next reset.
        _TerrorizedDisposable = _TerrorizedProperty.ToComputed(ComputeTerrorized, GetTerrorizedDependents().ToArray()).DisposeWith(this);
    }

    /// <summary>
    /// The base always returns false; a subclass overrides this to derive the flag.
    /// </summary>
    public virtual bool ComputeTerrorized()
    {
        return false;
    }

    public virtual IEnumerable<IObservableProperty> GetTerrorizedDependents()
    {
        yield return _TerrorCountProperty;
        yield break;
    }

    public virtual void ResetDisabled()
    {
        if (_DisabledDisposable != null)
            _DisabledDisposable.Dispose();
        _DisabledDisposable = _DisabledProperty.ToComputed(ComputeDisabled, GetDisabledDependents().ToArray()).DisposeWith(this);
    }

    public virtual bool ComputeDisabled()
    {
        return false;
    }

    public virtual IEnumerable<IObservableProperty> GetDisabledDependents()
    {
        yield return _DisableCountProperty;
        yield break;
    }
}
