using Common;

namespace Game {
    // Decorator for a TaskConsideration that tweaks, either positively as in
    // a buff or negative as in a penalty, an "inner" consideration
    // decorator ~ child ~ bonus or malus
    public abstract class TaskConsiderationDecorator : TaskConsiderationAdapter {

        /// <summary>
        /// The child can be null when the parameterless constructor is used. Subclasses must check
        /// it before use, as InverseMultiplier asserts.
        /// </summary>
        private ITaskConsideration child;

        public TaskConsiderationDecorator() { }

        public TaskConsiderationDecorator(ITaskConsideration child) {
            this.child = child;
        }

        public ITaskConsideration Child {
            get {
                return child;
            }

            set {
                child = value;
            }
        }
    }
} // namespace Game
