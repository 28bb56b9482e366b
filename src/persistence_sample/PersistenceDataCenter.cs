/*
 * Uses reflection to find every public string property on an object's runtime type and logs its
 * value to Unity's console.
 */
namespace Persistence
{
    public class PersistenceDataCenter
    {
        public void Execute(object obj)
        {
            var type = obj.GetType();
            for (int index = 0; index < type.GetProperties().Length; ++index)
            {
                var info = type.GetProperties()[index];
                // The type must match exactly: for PersistenceData, text is logged and integer is
                // skipped.
                if (info.PropertyType == typeof(string))
                {
                    object o = info.GetValue(obj, null);
                    UnityEngine.Debug.Log(o);
                }
            }
        }
    }
}
