/*
 * Maps task ids to the generator delegates that build them; adding an existing id replaces its
 * generator, and looking up an unknown id returns null instead of throwing.
 */
using System.Collections.Generic;

namespace Game
{
    internal sealed class QTaskGeneratorMap
    {
        private Dictionary<string, QTaskGenerator.TaskGenerator> generatorMap = new Dictionary<string, QTaskGenerator.TaskGenerator>();

        public QTaskGeneratorMap() {}

        public void Add(string taskId, QTaskGenerator.TaskGenerator generator) {
            generatorMap[taskId] = generator;
        }
        
        public QTaskGenerator.TaskGenerator Get(string taskId) {
            QTaskGenerator.TaskGenerator generator = null;
            if (!generatorMap.TryGetValue( taskId, out generator ))
                return null;
            return generator;
        }
    }
}
