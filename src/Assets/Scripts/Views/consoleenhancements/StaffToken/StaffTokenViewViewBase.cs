using UnityEngine;

/// <summary>
/// Staff token view with six _Bind flags, all true by default, each gating one binding in Bind.
/// </summary>
public class StaffTokenViewViewBase : StaffViewBase
{

    [UFToggleGroup("CurrentDistrict")]
    [HideInInspector]
    [UFRequireInstanceMethod("CurrentDistrictChanged")]
    public bool _BindCurrentDistrict = true;
    [UFToggleGroup("Terrorized")]
    [HideInInspector]
    public bool _BindTerrorized = true;
    /// <summary>
    /// MoveInstantly is a command, so this flag gates a command binding rather than a property
    /// binding.
    /// </summary>
    [UFToggleGroup("MoveInstantly")]
    [HideInInspector]
    public bool _BindMoveInstantly = true;
    [UFToggleGroup("Avatar")]
    [HideInInspector]
    [UFRequireInstanceMethod("AvatarChanged")]
    public bool _BindAvatar = true;
    /// <summary>
    /// This flag and NameChanged belong to this class. They share names with the candidate view but
    /// bind Staff._NameProperty.
    /// </summary>
    [UFToggleGroup("Name")]
    [HideInInspector]
    [UFRequireInstanceMethod("NameChanged")]
    public bool _BindName = true;
    [UFToggleGroup("Disabled")]
    [HideInInspector]
    public bool _BindDisabled = true;

    public override ViewModel CreateModel()
    {
        var model = RequestViewModel(GameManager.Container.Resolve<StaffController>());
        return model;
    }

    /// <summary>
    /// Called when CurrentDistrict is changed.
    /// </summary>
    /// <param name="value">The updated value that was assigned.</param>
    public virtual void CurrentDistrictChanged(string value)
    {
    }

    /// <summary>
    /// Called when Terrorized is changed.
    /// </summary>
    /// <param name="value">The updated value that was assigned.</param>
    public virtual void TerrorizedChanged(bool value)
    {
    }

    /// <summary>
    /// Called when the MoveInstantly command is executed.
    /// </summary>
    public virtual void MoveInstantlyExecuted()
    {
    }

    /// <summary>
    /// Called when Avatar is changed.
    /// </summary>
    /// <param name="value">The updated value that was assigned.</param>
    public virtual void AvatarChanged(string value)
    {
    }

    /// <summary>
    /// Called when Name is changed.
    /// </summary>
    /// <param name="value">The updated value that was assigned.</param>
    public virtual void NameChanged(string value)
    {
    }

    /// <summary>
    /// Called when Disabled is changed.
    /// </summary>
    /// <param name="value">The updated value that was assigned.</param>
    public virtual void DisabledChanged(bool value)
    {
    }

    /// <summary>
    /// Binds all bindings in this view.  Only applicable for self-bound views.
    /// </summary>
    public override void Bind()
    {
        // Base bindings are set up before the token's own.
        base.Bind();
        if (_BindCurrentDistrict)
        {
            ViewBindings.BindProperty<string>(this, Staff._CurrentDistrictProperty, CurrentDistrictChanged, true);
        }
        if (_BindTerrorized)
        {
            ViewBindings.BindProperty<bool>(this, Staff._TerrorizedProperty, TerrorizedChanged, true);
        }
        if (_BindMoveInstantly)
        {
            // MoveInstantlyExecuted takes no value; it is only notified that the command ran.
            ViewBindings.BindCommandExecuted(this, Staff.MoveInstantly, MoveInstantlyExecuted);
        }
        if (_BindAvatar)
        {
            ViewBindings.BindProperty<string>(this, Staff._AvatarProperty, AvatarChanged, true);
        }
        if (_BindName)
        {
            ViewBindings.BindProperty<string>(this, Staff._NameProperty, NameChanged, true);
        }
        if (_BindDisabled)
        {
            ViewBindings.BindProperty<bool>(this, Staff._DisabledProperty, DisabledChanged, true);
        }
    }
}
