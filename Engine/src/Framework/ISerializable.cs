namespace Engine.Framework
{
	/// <summary>
	/// Implemented by types that write and read their own XML through a <see cref="Serializer"/>
	/// instead of having their properties serialized.
	/// </summary>
	public interface ISerializable
	{
		/// <summary>
		/// Writes the object to the serializer's XmlWriter, inside its element.
		/// </summary>
		void Serialize(Serializer serializer);

		/// <summary>
		/// Reads the object from the serializer's XmlReader, positioned on its element.
		/// </summary>
		void Deserialize(Serializer serializer);
	}
}
