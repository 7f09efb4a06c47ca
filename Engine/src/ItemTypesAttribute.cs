/*
 * Carries a list of types for a class, member, parameter or return value; the parameterless
 * constructor leaves ItemTypes null.
 */
using System;

namespace Engine
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Property |
        AttributeTargets.Field | AttributeTargets.Parameter | AttributeTargets.ReturnValue)]
    public sealed class ItemTypesAttribute : Attribute
    {
        private Type[] types_;
        public ItemTypesAttribute() { }
        public ItemTypesAttribute(params Type[] types)
        {
            types_ = types;
        }

        /// <summary>
        /// Returns the stored array itself, so changes to it show through later reads.
        /// </summary>
        public Type[] ItemTypes { get { return types_; } }
    }
}
