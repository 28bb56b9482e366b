/*
 * View model for one achievement, whose progress is counted as Value against MaxValue. The
 * achievement counts as unlocked once Value reaches MaxValue. SetValue dispatches the shared
 * unlock signal, with this achievement attached, whenever the new value is at or past the max.
 * SetValueToMax fills progress and dispatches a separate signal that carries no parameters. All
 * seven data properties are serialized in a fixed order and registered for binding.
 */
using System;
using Common;
using Common.Signal;
using Common.Utils;
using Game;

    public class AchievementViewModel : AchievementViewModelBase
    {
        /// <summary>
        /// Filled in by AchievementCenterViewModel when this achievement is added to its list;
        /// Write and Read skip it.
        /// </summary>
        private AchievementCenterViewModel _ParentAchievementCenter;

        public AchievementViewModel(AchievementControllerBase controller, bool initialize = true) : base(controller, initialize)
        {
        }
        
        public AchievementViewModel() : base() 
        {
        }

        #region Properties
        public bool IsUnlocked 
        {
            // With MaxValue 5, values 5 and 7 count as unlocked and 4 does not; a MaxValue of 0
            // makes any non-negative Value count.
            get { return Value >= MaxValue; }
        }

        public void SetValue(int value) {
            Value = value;
            // The check runs on every call, so setting 5 and then 6 against a MaxValue of 5
            // dispatches the unlock signal twice.
            if (Value >= MaxValue) {
                Signal signal = GameSignals.UNLOCK_ACHIEVEMENT;
                // The signal is a shared static object, so leftover parameters from an earlier
                // dispatch are removed before this achievement is attached under the key
                // "AchievementViewModel".
                signal.ClearParameters();
                signal.AddParameter("AchievementViewModel", this);
                signal.Dispatch();
            }
        }

        public void SetValueToMax()
        {
            // Value is set directly rather than through SetValue, so the unlock signal with this
            // achievement attached is never sent from here.
            Value = MaxValue;
            Signal signal = GameSignals.UNLOCK_ACHIEVEMENT_WITHOUT_NOTIFICATION;
            // Parameters are cleared and none are added, so listeners receive no reference to
            // which achievement was filled.
            signal.ClearParameters();
            signal.Dispatch();
        }
        
        public virtual P<System.String> NameProperty
        {
            get { return _NameProperty; }
        }

        public virtual System.String Name
        {
            get { return _NameProperty.Value; }
            set { _NameProperty.Value = value; }
        }

        public virtual P<System.String> DescriptionProperty
        {
            get { return _DescriptionProperty; }
        }

        public virtual System.String Description
        {
            get { return _DescriptionProperty.Value; }
            set { _DescriptionProperty.Value = value; }
        }

        public virtual P<System.String> ApiNameProperty
        {
            get { return _ApiNameProperty; }
        }

        public virtual System.String ApiName
        {
            get { return _ApiNameProperty.Value; }
            set { _ApiNameProperty.Value = value; }
        }

        public virtual P<System.Int32> ValueProperty
        {
            get { return _ValueProperty; }
        }

        public virtual System.Int32 Value
        {
            get { return _ValueProperty.Value; }
            // Setting Value directly, as Read does, raises no unlock signal; only SetValue and
            // SetValueToMax dispatch.
            set { _ValueProperty.Value = value; }
        }

        public virtual P<System.Int32> MaxValueProperty
        {
            get { return _MaxValueProperty; }
        }

        public virtual System.Int32 MaxValue
        {
            get { return _MaxValueProperty.Value; }
            set { _MaxValueProperty.Value = value; }
        }

        public virtual P<System.Int32> DisplayProperty
        {
            get { return _DisplayProperty; }
        }

        public virtual System.Int32 Display
        {
            get { return _DisplayProperty.Value; }
            set { _DisplayProperty.Value = value; }
        }

        public virtual P<System.Int32> ResetOnStartProperty
        {
            get { return _ResetOnStartProperty; }
        }

        public virtual System.Int32 ResetOnStart
        {
            get { return _ResetOnStartProperty.Value; }
            set { _ResetOnStartProperty.Value = value; }
        }

        public virtual AchievementCenterViewModel ParentAchievementCenter
        {
            get { return _ParentAchievementCenter; }
            set { _ParentAchievementCenter = value; }
        }
        #endregion

        protected override void WireCommands(Controller controller)
        {
        }
        
        #region  ISerialable implementation
        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
            // The keys and their order here must match Read; a field added to one method needs the
            // same key in the other.
            stream.SerializeString("Name", Name);
            stream.SerializeString("Description", Description);
            stream.SerializeString("ApiName", ApiName);
            stream.SerializeInt("Value", Value);
            stream.SerializeInt("MaxValue", MaxValue);
            stream.SerializeInt("Display", Display);
            stream.SerializeInt("ResetOnStart", ResetOnStart);
        }
        
        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);
            Name = stream.DeserializeString("Name");
            Description = stream.DeserializeString("Description");
            ApiName = stream.DeserializeString("ApiName");
            Value = stream.DeserializeInt("Value");
            // MaxValue is read after Value, but IsUnlocked is computed on demand, so the order of
            // these two assignments does not affect it.
            MaxValue = stream.DeserializeInt("MaxValue");
            Display = stream.DeserializeInt("Display");
            ResetOnStart = stream.DeserializeInt("ResetOnStart");
        }
        #endregion

        public override void Unbind()
        {
            base.Unbind();
        }
        
        #region IView overrides
        protected override void FillProperties(System.Collections.Generic.List<ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(_NameProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_DescriptionProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_ApiNameProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_ValueProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_MaxValueProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_DisplayProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_ResetOnStartProperty, false, false, false, false));
        }
        
        protected override void FillCommands(System.Collections.Generic.List<ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
        }
        #endregion
    }
