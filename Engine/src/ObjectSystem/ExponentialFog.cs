using System.ComponentModel;

namespace Engine.ObjectSystem
{
	/// <summary>
	/// A fog whose density grows exponentially with the distance.
	/// </summary>
	public class ExponentialFog : Fog
	{
		/// <summary>
		/// Gets or sets the density of the fog.
		/// </summary>
		[Category("Density")]
		public float Density
		{
			get { return density_; }
			set { density_ = value; }
		}

		/// <summary>
		/// Gets or sets whether the exponent is squared.
		/// </summary>
		[Category("Density")]
		public bool ExponentSquared
		{
			get { return exponentSquared_; }
			set { exponentSquared_ = value; }
		}

		private float density_;
		private bool exponentSquared_;
	}
}
