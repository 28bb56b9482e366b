/*
 * Writes either a step number or free text such as Start or End into a UI text label. Each
 * overload replaces the whole label text.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Game
{
    class TutorialSequenceDisplay : MonoBehaviour
    {
        [SerializeField]
        private Text numberLabel;

        public void UpdateNumberLabel(int number)
        {
            numberLabel.text = number.ToString();
        }

        public void UpdateNumberLabel(string text)
        {
            numberLabel.text = text;
        }
    }
}
