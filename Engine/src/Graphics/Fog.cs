using System;
using System.ComponentModel;
using System.Text.RegularExpressions;
using Engine.Imaging;

namespace Engine.Graphics
{
	/// <summary>
	/// Represents a configuration for fog rendering.
	/// </summary>
	[TypeConverter( typeof( ValueTypeConverter ) )]
	public struct Fog : IFormattable
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="Fog"/> struct.
		/// </summary>
		/// <param name="mode">The <see cref="FogMode"/> to use for fog computation and blending.</param>
		/// <param name="color">
		/// The <see cref="Color3"/> blended into the rendered geometry upon exiting the fog's
		/// influence zone.
		/// </param>
		/// <param name="minDistance">The minimum distance fog is applied.</param>
		/// <param name="maxDistance">The maximum distance fog is applied.</param>
		/// <seealso cref="Fog(FogMode, Color3, float)"/>
		public Fog( FogMode mode, Color3 color, float minDistance, float maxDistance )
		{
			// The unused density is zeroed so that distance-based fogs built with equal arguments
			// compare equal, since equality and hashing include all five fields.
			mode_ = mode;
			color_ = color;
			minDistance_ = minDistance;
			maxDistance_ = maxDistance;
			density_ = 0.0f;
		}
		
		/// <summary>
		/// Initializes a new instance of the <see cref="Fog"/> struct.
		/// </summary>
		/// <param name="mode">The <see cref="FogMode"/> to use for fog computation and blending.</param>
		/// <param name="color">
		/// The <see cref="Color3"/> blended into the rendered geometry upon exiting the fog's
		/// influence zone.
		/// </param>
		/// <param name="density">The fog density.</param>
		/// <seealso cref="Fog(FogMode, Color3, float,float)"/>
		public Fog( FogMode mode, Color3 color, float density )
		{
			// The distance range is zeroed for the same reason the distance constructor zeroes
			// density: all five fields take part in equality.
			mode_ = mode;
			color_ = color;
			minDistance_ = 0.0f;
			maxDistance_ = 0.0f;
			density_ = density;
		}
		
		/// <summary>
		/// Used only by Parse, which must restore all five fields at once; the public constructors
		/// each force one group to zero.
		/// </summary>
		private Fog( FogMode mode, Color3 color, float minDistance, float maxDistance, float density )
		{
			mode_ = mode;
			color_ = color;
			minDistance_ = minDistance;
			maxDistance_ = maxDistance;
			density_ = density;
		}
		
		/// <summary>
		/// Compares fields with float ==, so a field holding NaN makes an instance unequal even to
		/// itself.
		/// </summary>
		public static bool operator ==( Fog lhs, Fog rhs )
		{
			return ( lhs.mode_ == rhs.mode_ && lhs.color_ == rhs.color_ && lhs.minDistance_ == rhs.minDistance_ && lhs.maxDistance_ == rhs.maxDistance_ && lhs.density_ == rhs.density_ );
		}
		
		public static bool operator !=( Fog lhs, Fog rhs )
		{
			return ( lhs.mode_ != rhs.mode_ || lhs.color_ != rhs.color_ || lhs.minDistance_ != rhs.minDistance_ || lhs.maxDistance_ != rhs.maxDistance_ || lhs.density_ != rhs.density_ );
		}
		
		public override bool Equals( object other )
		{
			if ( other is Fog )
			{
				Fog ofog = (Fog)other;
				return ( mode_ == ofog.mode_ && color_ == ofog.color_ && minDistance_ == ofog.minDistance_ && maxDistance_ == ofog.maxDistance_ && density_ == ofog.density_ );
			}
			
			return false;
		}

		public override int GetHashCode()
		{
			// The XOR of field hashes is order-insensitive, so swapping equal-typed values such as
			// min and max distance gives the same hash. Equal values still always hash equally.
			return ( mode_.GetHashCode() ^ color_.GetHashCode() ^ minDistance_.GetHashCode() ^ maxDistance_.GetHashCode() ^ density_.GetHashCode() );
		}
		
		public override string ToString()
		{
			// Produces mode, colour, minimum distance, maximum distance and density separated by
			// single spaces. The colour part is whatever Color3.ToString yields.
			return string.Format( "{0} {1} {2} {3} {4}", mode_.ToString(), color_, minDistance_, maxDistance_, density_ );
		}

		public string ToString( IFormatProvider provider )
		{
			return string.Format( provider, "{0} {1} {2} {3} {4}", mode_.ToString(), color_, minDistance_, maxDistance_, density_ );
		}
		
		/// <summary>
		/// The format string applies to every numeric part and to the colour, but never to the
		/// mode, which is always written by name.
		/// </summary>
		public string ToString( string format )
		{
			return string.Format( "{0} {1} {2} {3} {4}", mode_.ToString(), color_.ToString( format ), minDistance_.ToString( format ), maxDistance_.ToString( format ), density_.ToString( format ) );
		}

		public string ToString( string format, IFormatProvider provider )
		{
			return string.Format( provider, "{0} {1} {2} {3} {4}", mode_.ToString(), color_.ToString( format, provider ), minDistance_.ToString( format, provider ), maxDistance_.ToString( format, provider ), density_.ToString( format, provider ) );
		}

		public static Fog Parse( string str )
		{
			if ( str == null )
				throw new ArgumentNullException( "str" );
			
			// Expects seven space-separated parts: mode, three colour components, minimum
			// distance, maximum distance and density. Each .* is greedy, so the split uses the
			// last six spaces, and any extra spaces end up in the mode group, where Enum.Parse
			// rejects them. Fewer than six spaces fails the match and throws FormatException.
			Regex regEx = new Regex( @"(?<a>.*) (?<b>.*) (?<c>.*) (?<d>.*) (?<e>.*) (?<f>.*) (?<g>.*)", RegexOptions.None );
			Match match = regEx.Match( str );

			if ( match.Success )
			{
				// The mode must be a FogMode name or numeric value, and matching is
				// case-sensitive. Numbers are parsed with the current culture, so a decimal comma
				// written under another culture can fail or be misread.
				FogMode mode = (FogMode)Enum.Parse( typeof( FogMode ), match.Result( "${a}" ) );
				Color3 color = new Color3( float.Parse( match.Result( "${b}" ) ), float.Parse( match.Result( "${c}" ) ), float.Parse( match.Result( "${d}" ) ) );
				float minDistance = float.Parse( match.Result( "${e}" ) );
				float maxDistance = float.Parse( match.Result( "${f}" ) );
				float density = float.Parse( match.Result( "${g}" ) );

				return new Fog( mode, color, minDistance, maxDistance, density );			
			}

			throw new FormatException();
		}
		
		public static Fog Parse( string str, IFormatProvider provider )
		{
			if ( str == null )
				throw new ArgumentNullException( "str" );

			Regex regEx = new Regex( @"(?<a>.*) (?<b>.*) (?<c>.*) (?<d>.*) (?<e>.*) (?<f>.*) (?<g>.*)", RegexOptions.None );
			Match match = regEx.Match( str );

			if ( match.Success )
			{
				FogMode mode = (FogMode)Enum.Parse( typeof( FogMode ), match.Result( "${a}" ) );
				// Same layout as Parse(string), but every float is read with the given provider.
				// The mode is still parsed without it.
				Color3 color = new Color3( float.Parse( match.Result( "${b}" ), provider ), float.Parse( match.Result( "${c}" ), provider ), float.Parse( match.Result( "${d}" ), provider ) );
				float minDistance = float.Parse( match.Result( "${e}" ), provider );
				float maxDistance = float.Parse( match.Result( "${f}" ), provider );
				float density = float.Parse( match.Result( "${g}" ), provider );

				return new Fog( mode, color, minDistance, maxDistance, density );
			}

			throw new FormatException();
		}
		
		public FogMode Mode
		{
			get { return mode_; }
			set { mode_ = value; }
		}

		public Color3 Color
		{
			get { return color_; }
			set { color_ = value; }
		}

		public float MinDistance
		{
			get { return minDistance_; }
			set { minDistance_ = value; }
		}
		
		public float MaxDistance
		{
			get { return maxDistance_; }
			set { maxDistance_ = value; }
		}
		
		public float Density
		{
			get { return density_; }
			set { density_ = value; }
		}

		private FogMode mode_;
		
		private Color3 color_;
		
		private float minDistance_;
		
		private float maxDistance_;
		
		private float density_;
	}
}
