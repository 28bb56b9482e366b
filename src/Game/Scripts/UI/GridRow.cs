using UnityEngine;

namespace Common
{
    /// <summary>
    /// A row of a GridContainer, known by its id.
    /// </summary>
    public class GridRow : MonoBehaviour
    {
        private string id;

        public void Init(string id)
        {
            this.id = id;
        }

        public string Id
        {
            get { return id; }
        }
    }
}
