/*
 * Turns a scorer set's data into live scoring objects attached to a ResourceTaskAssignment. For
 * each scorer it asks the assignment for a TaskScorer under that task id, then builds each
 * consideration by reflection. The class is looked up from the consideration's name and created
 * through its parameterless constructor. Its variables are then injected as named properties, and
 * its consideration-typed properties are filled recursively from child data. Consideration names
 * therefore have to match class names in the Game namespace.
 */
using Common;
using System;
using System.Reflection;
using Common.Utils;

namespace Game
{
    class ScorerSetInterpreter
    {
        /// <summary>
        /// The declared type a property must have to count as a child consideration slot.
        /// </summary>
        private static readonly Type CONSIDERATION_TYPE = typeof(ITaskConsideration);

        public ScorerSetInterpreter()
        {

        }

        public void Interpret(ScorerSetData scorerSet, ResourceTaskAssignment assignment)
        {
            for (int i = 0; i < scorerSet.ScorerCount; ++i)
            {
                Process(scorerSet.GetScorerAt(i), assignment);
            }
        }

        private void Process(ScorerData scorerData, ResourceTaskAssignment assignment)
        {
            TaskScorer scorer = assignment.AddScorer(scorerData.TaskId);

            for (int i = 0; i < scorerData.ConsiderationCount; ++i)
            {
                ConsiderationData considerationData = scorerData.GetConsiderationAt(i);
                ProcessConsideration(considerationData, scorer);
            }
        }

        private void ProcessConsideration(ConsiderationData considerationData, TaskScorer scorer)
        {
            ITaskConsideration consideration = InstantiateConsideration(considerationData);
            scorer.Add(consideration);
        }

        /// <summary>
        /// The data's name is prefixed with the namespace, so a consideration named "Foo" resolves
        /// to type "Game.Foo"; the assertion fires when no such type exists. Variables are
        /// collected into ClassData first and injected once the instance exists, before its
        /// children are built.
        /// </summary>
        private ITaskConsideration InstantiateConsideration(ConsiderationData considerationData)
        {
            ClassData classData = new ClassData();
            classData.ClassName = "Game." + considerationData.Name;

            for (int i = 0; i < considerationData.VariableCount; ++i)
            {
                ConsiderationVariableData variable = considerationData.GetVariableAt(i);
                AddVariable(classData, variable);
            }

            Type type = TypeUtils.GetType(classData.ClassName);
            Assertion.AssertNotNull(type, classData.ClassName);
            ConstructorInfo constructor = TypeUtils.ResolveEmptyConstructor(type);
            ITaskConsideration considerationInstance = (ITaskConsideration)constructor.Invoke(TypeUtils.EMPTY_PARAMETERS);
            NamedValueUtils.InjectNamedProperties(null, classData.Variables, type, considerationInstance);

            ProcessChildren(considerationData, type, considerationInstance);

            return considerationInstance;
        }

        /// <summary>
        /// Fills only public instance properties that TypeUtils accepts as variable properties and
        /// whose declared type is exactly ITaskConsideration; a property typed as a concrete
        /// consideration class is skipped. Each such property needs a child whose Property equals
        /// the property's name, or the assertion fires. Children are built through
        /// InstantiateConsideration, so nesting can go to any depth.
        /// </summary>
        private void ProcessChildren(ConsiderationData considerationData, Type type, object instance)
        {
            PropertyInfo[] properties = type.GetProperties(BindingFlags.Public | BindingFlags.Instance);
            foreach (PropertyInfo propertyInfo in properties)
            {
                if (!TypeUtils.IsVariableProperty(propertyInfo))
                {
                    continue;
                }

                if (propertyInfo.PropertyType != CONSIDERATION_TYPE)
                {
                    continue;
                }

                ConsiderationData childConsideration = considerationData.GetChild(propertyInfo.Name);
                Assertion.AssertNotNull(childConsideration);
                ITaskConsideration childInstance = InstantiateConsideration(childConsideration);

                propertyInfo.SetValue(instance, childInstance, null);
            }
        }

        /// <summary>
        /// Maps the variable's type string to the matching named-value list. The text is parsed
        /// here, so a malformed number fails while the consideration is being built. An unknown
        /// type string fails the assertion and adds nothing.
        /// </summary>
        private void AddVariable(ClassData classData, ConsiderationVariableData variable)
        {
            switch (variable.Type)
            {
                case "NamedFloat":
                    NamedFloat floatVariable = new NamedFloat();
                    floatVariable.Name = variable.Name;
                    floatVariable.Value = variable.ValueAsFloat;                    
                    classData.Variables.Floats.Add(floatVariable);
                break;

                case "NamedInt":
                    NamedInt namedInt = new NamedInt();
                    namedInt.Name = variable.Name;
                    namedInt.Value = variable.ValueAsInt;
                    classData.Variables.Integers.Add(namedInt);
                break;

                case "NamedString":
                    NamedString namedString = new NamedString();
                    namedString.Name = variable.Name;
                    namedString.Value = variable.Value;
                    classData.Variables.Strings.Add(namedString);
                break;

                default:
                    Assertion.Assert(false, "Can't identify type: " + variable.Type);
                break;
            }
        }
    }
}
