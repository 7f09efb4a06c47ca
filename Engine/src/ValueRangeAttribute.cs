/*
 * Holds a minimum and maximum plus two unit flags that start false; the fixed-range subclasses set
 * one flag in their constructors.
 */
using System;

namespace Engine
{
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field |
        AttributeTargets.Parameter | AttributeTargets.ReturnValue)]
    public class ValueRangeAttribute : Attribute
    {
        /// <summary>
        /// Stored as object, so subclass float bounds are boxed and must be unboxed as float.
        /// </summary>
        private object min_;
        private object max_;

        private bool degrees_;
        private bool percentage_;

        public ValueRangeAttribute(object min, object max)
        {
            min_ = min;
            max_ = max;
            degrees_ = false;
            percentage_ = false;
        }

        public object Minimum { get { return min_; } }
        public object Maximum { get { return max_; } }

        public bool Degrees { get { return degrees_; } set { degrees_ = value; } }
        public bool Percentage { get { return percentage_; } set { percentage_ = value; } }
    }
}
