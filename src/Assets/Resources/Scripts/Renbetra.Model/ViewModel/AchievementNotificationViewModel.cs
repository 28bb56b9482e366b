/*
 * View model for a notification that refers to an achievement by its id. The id is exposed as a
 * bindable property, written and read under the key "AchievementId", and registered for views. The
 * link to the parent notification center is a plain field that serialization and binding both
 * leave out.
 */
using Common;
using Common.Utils;
using System;
    public class AchievementNotificationViewModel : AchievementNotificationViewModelBase
    {
        /// <summary>
        /// Plain back-reference that Write and Read skip, so a freshly read instance has it unset
        /// until it is assigned.
        /// </summary>
        private NotificationCenterViewModel _ParentNotificationCenter;

        public AchievementNotificationViewModel(AchievementNotificationControllerBase controller, bool initialize = true) : base(controller, initialize)
        {
        }
        
        public AchievementNotificationViewModel() : base() 
        {
        }

        #region Properties
        public virtual P<System.String> AchievementIdProperty
        {
            get { return _AchievementIdProperty; }
        }

        public virtual System.String AchievementId
        {
            // Both get and set go through the property wrapper, so setting AchievementId updates
            // the value held by AchievementIdProperty.
            get { return _AchievementIdProperty.Value; }
            set { _AchievementIdProperty.Value = value; }
        }

        public virtual NotificationCenterViewModel ParentNotificationCenter
        {
            get { return _ParentNotificationCenter; }
            set { _ParentNotificationCenter = value; }
        }
        #endregion

        protected override void WireCommands(Controller controller)
        {
        }
        
        #region  ISerialable implementation
        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
            // This key string must match the one in Read, or the id is not restored on load.
            stream.SerializeString("AchievementId", AchievementId);
        }
        
        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);
            AchievementId = stream.DeserializeString("AchievementId");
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
            list.Add(new ViewModelPropertyInfo(_AchievementIdProperty, false, false, false, false));
        }
        
        protected override void FillCommands(System.Collections.Generic.List<ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
        }
        #endregion
    }
