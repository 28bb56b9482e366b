/*
 * Holds one consideration's configuration as a tree: a name, the property slot it fills on its
 * parent, typed variables and child considerations. The lists are only appended to through the Add
 * methods and are read back by index. CopyTo rebuilds another node's lists as a deep copy,
 * creating fresh variable and child objects so the copy shares none of them with the source.
 */
using Common.Utils;
using System;
using System.Collections.Generic;

namespace Game
{
    public class ConsiderationData
    {
        private readonly string name;

        /// <summary>
        /// Name of the parent property this node is bound to; GetChild matches on it, and it stays
        /// null until set.
        /// </summary>
        private string property;

        private SimpleList<ConsiderationVariableData> variables;

        private SimpleList<ConsiderationData> children;

        public ConsiderationData(string name)
        {
            this.name = name;

            variables = new SimpleList<ConsiderationVariableData>();
            children = new SimpleList<ConsiderationData>();
        }

        public string Property
        {
            get { return property; }
            set { property = value; }
        }

        public void AddVariable(ConsiderationVariableData variable)
        {
            variables.Add(variable);
        }

        public int VariableCount
        {
            get { return variables.Count; }
        }

        public ConsiderationVariableData GetVariableAt(int index)
        {
            return variables[index];
        }

        public void AddChild(ConsiderationData child)
        {
            children.Add(child);
        }

        public int ChildCount
        {
            get { return children.Count; }
        }

        public string Name
        {
            get { return name; }
        }

        public ConsiderationData GetChildAt(int index)
        {
            return children[index];
        }

        /// <summary>
        /// Scans the children in insertion order and returns the first whose Property equals the
        /// given name, or null when none matches. If two children share a Property, the earlier one
        /// wins.
        /// </summary>
        public ConsiderationData GetChild(string propertyName)
        {
            for (int i = 0; i < ChildCount; ++i)
            {
                if (propertyName.Equals(children[i].Property))
                {
                    return children[i];
                }
            }
            return null;
        }

        /// <summary>
        /// Requires both nodes to share a Name. The target's existing variables and children are
        /// discarded first, then each one is recreated from this node's data and copied
        /// recursively.
        /// </summary>
        public void CopyTo(ConsiderationData other)
        {
            Assertion.Assert(Name.Equals(other.Name));
            
            other.Property = property;

            other.variables.Clear();
            for (int i = 0; i < variables.Count; ++i)
            {
                ConsiderationVariableData variable = variables[i];
                ConsiderationVariableData copy = new ConsiderationVariableData(variable.Type, variable.Name);
                variable.CopyTo(copy);
                other.variables.Add(copy);
            }

            other.children.Clear();
            for (int i = 0; i < children.Count; ++i)
            {
                ConsiderationData child = children[i];
                // Built with the child's own Name so the Name assertion in the recursive CopyTo
                // holds.
                ConsiderationData copy = new ConsiderationData(child.Name);
                child.CopyTo(copy);
                other.children.Add(copy);
            }
        }
    }
}
