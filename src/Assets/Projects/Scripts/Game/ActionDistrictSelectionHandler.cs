/*
 * Empty Unity component with no fields or behavior of its own.
 */
using UnityEngine;
using Common.Query;
using Common.Signal;

namespace Game
{
    public class ActionDistrictSelectionHandler : MonoBehaviour
    {
    }
}
