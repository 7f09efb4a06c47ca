namespace Engine.Framework
{
    using System;

    /// <summary>
    /// Indicates that a property must be skipped when serializing an object for
    /// <see cref="SaveGame"/>.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class NonSerializableAttribute : Attribute
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="NonSerializableAttribute"/> class.
        /// </summary>
        public NonSerializableAttribute() { }
    }
}
