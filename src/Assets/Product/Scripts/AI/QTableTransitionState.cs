/*
 * A graph node value for QTableTransitionMap. It carries the state's numeric database id and its
 * text id, and the map uses the text id as its lookup key.
 */
using JalnoRix.AStar;

namespace Game
{
    internal class QTableTransitionState
    {
        private readonly int id;
        private readonly string textId;

        public QTableTransitionState(int id, string textId)
        {
            this.id = id;
            this.textId = textId;
        }

        public int Id
        {
            get { return id; }
        }

        public string TextId
        {
            get { return textId; }
        }
    }
}
