/*
 * Marks a property or field with a single boolean flag; two instances compare equal and hash alike
 * exactly when their flags match.
 */
using System;

namespace Engine
{
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public sealed class ExpandableAttribute : Attribute
    {
        private bool expandable_;

        public ExpandableAttribute(bool expandable)
        {
            expandable_ = expandable;
        }
        public bool Expandable { get { return expandable_; } }

        public override bool Equals(object other)
        {
            if (other is ExpandableAttribute)
            {
                ExpandableAttribute a = (ExpandableAttribute)other;
                return expandable_ == a.expandable_;
            }
            return false;
        }

        public override int GetHashCode() { return expandable_.GetHashCode(); }
        /// <summary>
        /// Reports true as the default value, so an instance built with true is treated as the
        /// default one.
        /// </summary>
        public override bool IsDefaultAttribute() { return expandable_; }
    }
}
