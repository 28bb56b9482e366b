/*
 * Shows notification views of type T under a container and tracks them by their model's
 * Identifier. While the current candidate is AI-controlled, incoming models are buffered instead
 * of shown. AddAllStoredNotifications later replays them through AddView. RemoveView recycles a
 * tracked view and drops it from the map. ClearOpenedViews hands every open view's model to the
 * owner's removal callback and does not recycle views itself. Views are created through the parent
 * view's InstantiateView; this class only places, initializes and indexes them.
 */
using Common;
using Common.Query;
using Common.Utils;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Game
{
    internal class NotificationOpenerHandler<T> where T : ViewBase, Initializable, IRecyclable
    {
        private readonly ViewBase parentView;
        private readonly Transform container;
        private readonly string prefabName;
        /// <summary>
        /// Called once for each open view's model by ClearOpenedViews, so the owner decides how the
        /// view goes away.
        /// </summary>
        private readonly Action<ViewModel> parentRemovalAction;

        private Dictionary<string, T> viewMap = new Dictionary<string, T>();
        /// <summary>
        /// Models received while the AI controls the current candidate, kept in arrival order until
        /// AddAllStoredNotifications runs.
        /// </summary>
        private SimpleList<ViewModel> storedModels = new SimpleList<ViewModel>();
        /// <summary>
        /// Scratch list reused by ClearOpenedViews and emptied at the end of each call.
        /// </summary>
        private List<ViewModel> removalList = new List<ViewModel>();

        #region Initialization

        public NotificationOpenerHandler(ViewBase parentView, Transform container, string prefabName, Action<ViewModel> parentRemovalAction)
        {
            this.parentView = parentView;
            this.container = container;
            this.prefabName = prefabName;
            this.parentRemovalAction = parentRemovalAction;
        }

        #endregion

        #region Public Interface

        public void AddView(ViewModel model)
        {
            var currentCandidate = QuerySystem.Query<CandidateViewModel>("GetCurrentCandidate");
            if (currentCandidate.IsAiControlled())
            {
                // Buffered models get no view and send no NOTIFICATION_ADDED signal.
                storedModels.Add(model);
                return;
            }

            var viewObject = parentView.InstantiateView<T>(prefabName, model);
            // Assigning transform.parent keeps the world transform, which can change the local
            // scale, so the scale is reset right after.
            viewObject.transform.parent = container;
            viewObject.transform.localScale = VectorUtils.ONE;
            viewObject.Init();
            // A second model with the same Identifier overwrites this entry, and the earlier view
            // can then no longer be reached through the map.
            viewMap[model.Identifier] = viewObject;
            GameSignals.NOTIFICATION_ADDED.Dispatch();
        }

        public void RemoveView(ViewModel model)
        {
            T viewObject;
            // A model without a tracked view is ignored.
            if (viewMap.TryGetValue(model.Identifier, out viewObject))
            {
                viewObject.Recycle();
                viewMap.Remove(model.Identifier);
            }
        }

        public void AddAllStoredNotifications()
        {
            for (int count = 0; count < storedModels.Count; ++count)
            {
                AddView(storedModels[count]);
            }
            // The buffer is emptied only after the loop, because AddView is called while its items
            // are still in it.
            storedModels.Clear();
        }

        public void ClearOpenedViews()
        {
            // Models are gathered first and the callback runs after the foreach ends. A callback
            // that removes entries from viewMap, for example through RemoveView, therefore does
            // not change the dictionary while it is being enumerated.
            foreach (KeyValuePair<string, T> entry in viewMap)
            {
                removalList.Add(entry.Value.ViewModelObject);
            }

            for (int count = 0; count < removalList.Count; ++count)
            {
                parentRemovalAction(removalList[count]);
            }
            removalList.Clear();
        }

        #endregion
    }
}
