/*
 * Attribute that tags a property with a float start and end value, as the considerations do on
 * their tunable NamedFloat properties; it stores the pair and checks nothing itself.
 */
using System;

namespace Common
{
    [AttributeUsage(AttributeTargets.Property)]
    public class FloatValueRange : Attribute
    {
        private readonly float startValue;
        private readonly float endValue;

        /// <summary>
        /// The values are kept exactly as given, and start is not required to be below end.
        /// </summary>
        public FloatValueRange(float startValue, float endValue)
        {
            this.startValue = startValue;
            this.endValue = endValue;
        }

        public float StartValue
        {
            get { return startValue; }
        }

        public float EndValue
        {
            get { return endValue; }
        }
    }
}
