/*
 * Contract for a case whose Process receives a candidate, a district, a generator map and a task
 * list.
 */
using Common.Utils;

namespace Game {
    interface QCase {
        void Process(CandidateViewModel candidate, DistrictViewModel district, QTaskGeneratorMap generatorMap, SimpleList<ITask> resolvedTasks);
    }
}
