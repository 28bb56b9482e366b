/*
 * Shows one game variable's value in a UI text label after the configured prefix. The value is
 * read once in Awake and is not refreshed afterwards.
 */
using UnityEngine;
using UnityEngine.UI;
using Common;

namespace Game
{
    class GameVariableValueDisplay : MonoBehaviour
    {
        [SerializeField]
        private Text label;

        [SerializeField]
        private string gameVariableId;

        [SerializeField]
        private string prefix;

        private void Awake()
        {
            Assertion.AssertNotNull(label);
            Assertion.AssertNotNull(gameVariableId);

            label.text = string.Format("{0}{1}", prefix, GameVariablesQuery.Get(gameVariableId));
        }
    }
}
