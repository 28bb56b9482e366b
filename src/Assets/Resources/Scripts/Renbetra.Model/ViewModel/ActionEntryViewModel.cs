/*
 * View model for one logged staff action: the staff id, the action name, the district id and a
 * list of key/value parameters. Parameters are looked up by key, either as strings or as parsed
 * integers. The three strings are always serialized and the parameter list only in deep
 * serialization. Each parameter added to the list is pointed back at this entry.
 */
using Common;
using Common.Utils;
using System;

    public class ActionEntryViewModel : ActionEntryViewModelBase
    {
        /// <summary>
        /// Plain back-reference that Write, Read and FillProperties leave out, so it has to be
        /// assigned again after loading.
        /// </summary>
        private NotificationCenterViewModel _ParentNotificationCenter;

        public ActionEntryViewModel(ActionEntryControllerBase controller, bool initialize = true) : base(controller, initialize)
        {
        }
        
        public ActionEntryViewModel() : base() 
        {
        }

        #region Methods
        public string GetParameter(string key) {
            // Linear search that returns the first parameter whose key matches exactly. With
            // duplicate keys, later entries are never seen, and a missing key gives null.
            for (int i = 0; i < Parameters.Count; i++) {
                if (Parameters[i].Key.Equals(key))
                {
                    return Parameters[i].Value;
                }
            }
            return null;
        }

        public int GetParameterAsInt(string key) {
            string data = GetParameter(key);
            // A missing key yields null, which the assertion checks before parsing. "12" gives 12,
            // while text that is not a whole number makes int.Parse throw FormatException.
            Assertion.AssertNotEmpty(data);
            return int.Parse(data);
        }

        #endregion
        
        #region Properties
        public virtual P<System.String> StaffIdProperty
        {
            get { return _StaffIdProperty; }
        }

        public virtual System.String StaffId
        {
            get { return _StaffIdProperty.Value; }
            set { _StaffIdProperty.Value = value; }
        }

        public virtual P<System.String> ActionNameProperty
        {
            get { return _ActionNameProperty; }
        }

        public virtual System.String ActionName
        {
            get { return _ActionNameProperty.Value; }
            set { _ActionNameProperty.Value = value; }
        }

        public virtual P<System.String> DistrictIdProperty
        {
            get { return _DistrictIdProperty; }
        }

        public virtual System.String DistrictId
        {
            get { return _DistrictIdProperty.Value; }
            set { _DistrictIdProperty.Value = value; }
        }

        public virtual ModelCollection<ParameterViewModel> Parameters
        {
            get { return _ParametersProperty; }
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
            stream.SerializeString("StaffId", StaffId);
            stream.SerializeString("ActionName", ActionName);
            stream.SerializeString("DistrictId", DistrictId);
            // The parameter list is written only for deep serialization; Read applies the same
            // check, so both sides agree on the stream layout.
            if (stream.DeepSerialize)
            {
                stream.SerializeArray<ParameterViewModel>("Parameters", Parameters);
            }
        }
        
        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);
            StaffId = stream.DeserializeString("StaffId");
            ActionName = stream.DeserializeString("ActionName");
            DistrictId = stream.DeserializeString("DistrictId");
            if (stream.DeepSerialize)
            {
                // Clearing first makes the loaded parameters replace the current ones instead of
                // adding to them.
                Parameters.Clear();
                Parameters.AddRange(stream.DeserializeObjectArray<ParameterViewModel>("Parameters"));
            }
        }
        #endregion

        public override void Unbind()
        {
            base.Unbind();
            // Removes the handler that sets ParentActionEntry on added parameters.
            _ParametersProperty.CollectionChanged -= ParametersCollectionChanged;
        }
        
        #region IView overrides
        protected override void FillProperties(System.Collections.Generic.List<ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(_StaffIdProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_ActionNameProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_DistrictIdProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_ParametersProperty, true, true, false, false));
        }
        
        protected override void FillCommands(System.Collections.Generic.List<ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
        }
        #endregion

        protected override void ParametersCollectionChanged(System.Collections.Specialized.NotifyCollectionChangedEventArgs args)
        {
            // Only items in NewItems get the back-reference; removed parameters keep pointing at
            // this entry.
            foreach (ParameterViewModel instance in System.Linq.Enumerable.OfType<ParameterViewModel>(args.NewItems))
            {
                instance.ParentActionEntry = this;
            }
        }
        
    }
