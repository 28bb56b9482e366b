/*
 * An empty MonoBehaviour with only a parameterless constructor.
 */
using UnityEngine;
using Common.Utils;

namespace Game
{
    public class StaffAiExecutioner : MonoBehaviour
    {
        public StaffAiExecutioner()
        {
            
        }
    }
}
