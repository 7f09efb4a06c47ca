using Engine.Math;

namespace Engine.ObjectSystem
{
	/// <summary>
	/// Represents a value at a location in a <see cref="ProximityDatabase{T}"/>.
	/// </summary>
	public class ProximityToken<T>
	{
		public ProximityToken()
		{
		}

		public ProximityToken(T value)
		{
			value_ = value;
		}

		public ProximityToken(T value, Vector3 location)
		{
			value_ = value;
			location_ = location;
		}

		/// <summary>
		/// Gets the value the token stands for.
		/// </summary>
		public T Value
		{
			get { return value_; }
		}

		/// <summary>
		/// Gets or sets the location of the value.
		/// </summary>
		public Vector3 Location
		{
			get { return location_; }
			set { location_ = value; }
		}

		/// <summary>
		/// Gets the database the token has been added to, or null.
		/// </summary>
		public ProximityDatabase<T> Database
		{
			get { return database_; }
			internal set { database_ = value; }
		}

		private T value_;
		private Vector3 location_;
		private ProximityDatabase<T> database_;
	}
}
