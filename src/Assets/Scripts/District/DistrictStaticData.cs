/*
 * Serializable, inspector-edited record of one district's id, display name, select sound signal
 * and big and small icons, exposed through read-only properties. The display name is returned
 * exactly as stored, without localization.
 */
using System;
using UnityEngine;
using Common.Query;

namespace Game {
   [Serializable]
   public class DistrictStaticData {
      [SerializeField] private string id;
      [SerializeField] private string displayName;
      [SerializeField] private string soundSignalOnSelect;
      [SerializeField] private Sprite bigIcon;
      [SerializeField] private Sprite smallIcon;

      public string Id {
         get { return id; }
      }

      public string DisplayName {
         get { return displayName; }
      }

      public Sprite SmallIcon {
         get { return smallIcon; }
      }

      public Sprite BigIcon {
         get { return bigIcon; }
      }

      public string SoundSignalOnSelect {
         get { return soundSignalOnSelect; }
      }
   }

}
