/*
 * A named, typed string value that belongs to a consideration. The type string and name are fixed
 * at construction and only the value changes. The typed getters parse the stored text again on
 * every read.
 */
using System;

namespace Game
{
    public class ConsiderationVariableData
    {
        private readonly string type;
        private readonly string name;
        private string value;

        public ConsiderationVariableData(string type, string name)
        {
            this.type = type;
            this.name = name;
        }

        public string Type
        {
            get { return type; }
        }

        public string Name
        {
            get { return name; }
        }

        public string Value
        {
            get { return value; }
            set { this.value = value; }
        }

        public float ValueAsFloat
        {
            // Parsed with the invariant culture, so "0.5" reads as 0.5 whatever the machine's
            // locale.
            get { return float.Parse(Value, System.Globalization.CultureInfo.InvariantCulture); }
        }

        public int ValueAsInt
        {
            get { return int.Parse(Value); }
        }

        /// <summary>
        /// Only Value is copied; the type and name come from the target's constructor.
        /// </summary>
        public void CopyTo(ConsiderationVariableData other)
        {
            other.Value = value;
        }
    }
}
