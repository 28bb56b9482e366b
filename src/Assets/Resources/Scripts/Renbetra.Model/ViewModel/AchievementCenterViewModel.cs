/*
 * View model that holds the achievement list and is wired to a controller command taking a string
 * argument. A lookup by name serves core data. The list is saved and loaded only in deep
 * serialization, and each achievement added to it is pointed back at this center.
 */
using Common;
using Common.Utils;
using System;
    public class AchievementCenterViewModel : AchievementCenterViewModelBase
    {
        public AchievementCenterViewModel(AchievementCenterControllerBase controller, bool initialize = true) : base(controller, initialize)
        {
        }
        
        public AchievementCenterViewModel() : base() 
        {
        }

        // Access to this achievement is assertion protected so it
        // should not be used with a valid user input as name.
        // Use it on data populated by the core.
        public AchievementViewModel GetAchievementByName(string name) {
            // Linear search that returns the first achievement whose Name matches exactly, case
            // included.
            for (int i = 0; i < Achievements.Count; i++) {
                if (Achievements[i].Name.Equals(name))
                {
                    return Achievements[i];
                }
            }
            Assertion.Assert(false, "Cannot find achievement using name: " + name); //@NOSONAR
            // Reached only when no name matched; if the assertion does not halt execution, the
            // caller gets null.
            return null;            
        }
        
        #region Properties
        public virtual ModelCollection<AchievementViewModel> Achievements
        {
            get { return _AchievementsProperty; }
        }
 
        public virtual CommandWithSenderAndArgument<AchievementCenterViewModel, string> PrepareAchievements
        {
            get { return _PrepareAchievements; }
            set { _PrepareAchievements = value; }
        }
        #endregion
        
        protected override void WireCommands(Controller controller)
        {
            AchievementCenterControllerBase customController = (controller) as AchievementCenterControllerBase;
            // The controller must derive from AchievementCenterControllerBase. The command passes
            // this center and the string argument to the controller's PrepareAchievements.
            PrepareAchievements = new CommandWithSenderAndArgument<AchievementCenterViewModel, string>(this, customController.PrepareAchievements);
        }

        
        #region  ISerialable implementation
        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
            if (stream.DeepSerialize)
            {
                // Shallow serialization skips the list, so only the base fields are written. Read
                // applies the same check, so a stream is read the way it was written.
                stream.SerializeArray<AchievementViewModel>("Achievements", Achievements);
            }
        }
        
        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);
            if (stream.DeepSerialize)
            {
                // Clearing first makes the loaded array replace the list instead of being appended
                // to it.
                Achievements.Clear();
                Achievements.AddRange(stream.DeserializeObjectArray<AchievementViewModel>("Achievements"));
            }
        }
        #endregion

        public override void Unbind()
        {
            base.Unbind();
            // Detaches the handler that sets parent links on added achievements.
            _AchievementsProperty.CollectionChanged -= AchievementsCollectionChanged;
        }
        
        #region IView overrides
        protected override void FillProperties(System.Collections.Generic.List<ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(_AchievementsProperty, true, true, false, false));
        }
        
        protected override void FillCommands(System.Collections.Generic.List<ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            list.Add(new ViewModelCommandInfo("PrepareAchievements", PrepareAchievements) { ParameterType = typeof(string) } );
        }
        #endregion

        protected override void AchievementsCollectionChanged(System.Collections.Specialized.NotifyCollectionChangedEventArgs args)
        {
            // Only newly added items get the back-reference; removed achievements keep theirs
            // pointing at this center.
            foreach (AchievementViewModel instance in System.Linq.Enumerable.OfType<AchievementViewModel>(args.NewItems))
            {
                instance.ParentAchievementCenter = this;
            }
        }
        
    }
