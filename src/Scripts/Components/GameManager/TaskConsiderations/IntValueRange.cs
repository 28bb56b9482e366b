/*
 * Integer counterpart of FloatValueRange: an attribute that tags a property with an int start and
 * end value, used on the considerations' NamedInt properties.
 */
using System;

namespace Common
{
    [AttributeUsage(AttributeTargets.Property)]
    public class IntValueRange : Attribute
    {
        private readonly int startValue;
        private readonly int endValue;

        /// <summary>
        /// No order is checked between the two bounds.
        /// </summary>
        public IntValueRange(int startValue, int endValue)
        {
            this.startValue = startValue;
            this.endValue = endValue;
        }

        public int StartValue
        {
            get { return startValue; }
        }

        public int EndValue
        {
            get { return endValue; }
        }
    }
}
