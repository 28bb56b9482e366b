/*
 * Holds one training transition: the state before an action, the action's name, the state after
 * it, and the reward. QState is a class, so the replay holds references to the same state objects
 * that were passed in.
 */
namespace Game
{
    internal class QNetworkTrainingReplay
    {
        private readonly QState currentState;
        private readonly string action;
        private readonly QState nextState;
        private readonly float reward;

        public QNetworkTrainingReplay(QState currentState, string action, QState nextState, float reward)
        {
            this.currentState = currentState;
            this.action = action;
            this.nextState = nextState;
            this.reward = reward;
        }

        public QState CurrentState
        {
            get { return currentState; }
        }

        public string Action
        {
            get { return action; }
        }

        public QState NextState
        {
            get { return nextState; }
        }

        public float Reward
        {
            get { return reward; }
        }
    }
}
