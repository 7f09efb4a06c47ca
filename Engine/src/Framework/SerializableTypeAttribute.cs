namespace Engine.Framework
{
    using System;

    /// <summary>
    /// Indicates that a class type must be specially treated when serializing an object
    /// of that type for <see cref="SaveGame"/>.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct)]
    public sealed class SerializableTypeAttribute : Attribute
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SerializableTypeAttribute"/> class.
        /// </summary>
        public SerializableTypeAttribute() { }
    }
}
