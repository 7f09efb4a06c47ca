namespace Engine.ObjectSystem
{
	/// <summary>
	/// Represents the method applied to each object found near a location.
	/// </summary>
	/// <param name="value">The object found.</param>
	public delegate void ProximityDelegate<T>( T value );
}
