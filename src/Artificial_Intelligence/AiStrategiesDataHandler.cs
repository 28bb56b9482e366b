/*
 * Turns an XML strategy document into scorer sets that can be looked up by fitness or by id. Parse
 * reads the ScorerSet children of the first Strategies node. Each set holds scorers, each scorer
 * holds a tree of considerations, and each consideration holds variables whose values stay as
 * strings. Tags with any other name are skipped at every level. Parsed sets are appended to one
 * list that GetFittest and Find both search, so calling Parse twice keeps the sets from both
 * documents.
 */
using System;
using Common;
using Common.Xml;
using Common.Utils;

namespace Game
{
    internal class AiStrategiesDataHandler
    {
        /// <summary>
        /// Grows with every Parse call and is never cleared here, so sets with the same id from two
        /// documents can coexist.
        /// </summary>
        private SimpleList<ScorerSetData> scorerSets = new SimpleList<ScorerSetData>();

        public AiStrategiesDataHandler()
        {
        }

        public void Parse(string xmlContent)
        {
            SimpleXmlReader reader = new SimpleXmlReader();
            SimpleXmlNode root = reader.Read(xmlContent);
            SimpleXmlNode strategies = root.FindFirstNodeInChildren("Strategies");
            foreach (SimpleXmlNode child in strategies.Children) {
                if ("ScorerSet".Equals(child.TagName)) {
                    this.scorerSets.Add(this.ParseScorerSet(child));
                }
            }
        }

        /// <summary>
        /// Returns null when nothing has been parsed. The strict comparison keeps the earliest set
        /// on ties: fitness values 0.5, 0.8, 0.8 select the second set.
        /// </summary>
        public ScorerSetData GetFittest()
        {
            // Find scorer set with highest fitness
            float maxFitness = float.MinValue;
            ScorerSetData fittest = null;
            foreach (ScorerSetData current in this.scorerSets) {
                if (current.Fitness > maxFitness) {
                    maxFitness = current.Fitness;
                    fittest = current;
                }
            }

            return fittest;
        }

        private ScorerSetData ParseScorerSet(SimpleXmlNode node)
        {
            string id = node.GetAttribute("id");
            float fitness = node.GetAttributeAsFloat("fitness");
            ScorerSetData scorerSet = new ScorerSetData(id);
            scorerSet.Fitness = fitness;
            foreach (SimpleXmlNode child in node.Children) {
                if ("Scorer".Equals(child.TagName)) {
                    scorerSet.Add(this.ParseScorer(child));
                }
            }

            return scorerSet;
        }

        private ScorerData ParseScorer(SimpleXmlNode node)
        {
            string id = node.GetAttribute("taskId");
            ScorerData scorer = new ScorerData(id);
            foreach (SimpleXmlNode child in node.Children) {
                if ("Consideration".Equals(child.TagName)) {
                    scorer.Add(this.ParseConsideration(child));
                }
            }

            return scorer;
        }

        private ConsiderationData ParseConsideration(SimpleXmlNode node)
        {
            string name = node.GetAttribute("name");
            // Stores null rather than an empty string when the attribute is absent, so readers can
            // tell "no property" apart from an empty one.
            string property = node.HasAttribute("property") ? node.GetAttribute("property") : null;
            ConsiderationData consideration = new ConsiderationData(name);
            consideration.Property = property;
            // Recurses into nested Consideration tags, so a consideration can carry
            // sub-considerations to any depth. Variables and children each keep their document
            // order.
            foreach (SimpleXmlNode child in node.Children) {
                if ("Variable".Equals(child.TagName)) {
                    consideration.AddVariable(this.ParseVariable(child));
                }

                if ("Consideration".Equals(child.TagName)) {
                    consideration.AddChild(this.ParseConsideration(child));
                }
            }

            return consideration;
        }

        private ConsiderationVariableData ParseVariable(SimpleXmlNode node)
        {
            string type = node.GetAttribute("type");
            string name = node.GetAttribute("name");
            string value = node.GetAttribute("value");

            ConsiderationVariableData variable = new ConsiderationVariableData(type, name);
            // The value stays a raw string; turning it into a number or other type by its type
            // attribute is left to whoever reads the variable.
            variable.Value = value;

            return variable;
        }

        public ScorerSetData Find(string scorerSetId)
        {
            // Linear search by exact, case-sensitive id; with duplicate ids the first parsed set
            // wins.
            for (int i = 0; i < this.scorerSets.Count; i++) {
                ScorerSetData current = this.scorerSets[i];
                if (current.Id.Equals(scorerSetId)) {
                    return current;
                }
            }

            // An unknown id triggers the assertion and then yields null, so callers must not
            // dereference the result unchecked.
            Assertion.Assert(false, "Can't find scorer set with the specified ID: " + scorerSetId);
            return null;
        }
    }
}
