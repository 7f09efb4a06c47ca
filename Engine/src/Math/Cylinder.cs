#region Using directives

using System;
using System.ComponentModel;
using System.Text.RegularExpressions;

#endregion

namespace Engine.Math
{
	/// <summary>
	/// Defines a cylinder.
	/// </summary>
	[TypeConverter( typeof( Engine.ValueTypeConverter ) )]
	public struct Cylinder : IFormattable
	{
		internal Vector3 center_;
		internal Vector3 axis_;
		internal float height_;
		internal float radius_;
		
		
		
		#region Constructor
		
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="center"></param>
		/// <param name="axis"></param>
		/// <param name="height"></param>
		/// <param name="radius"></param>
		public Cylinder( Vector3 center, Vector3 axis, float height, float radius )
		{
			this.center_ = center;
			// The axis is stored as given, without normalizing. Contains relies on unit length, so
			// call Normalize for other axes.
			this.axis_ = axis;
			this.height_ = height;
			this.radius_ = radius;
		}
		
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="center"></param>
		/// <param name="axis"></param>
		/// <param name="height"></param>
		/// <param name="radius"></param>
		public Cylinder( Vector3 center, Axis axis, float height, float radius )
		{
			this.center_ = center;
			this.axis_ = Vector3.FromAxis( axis );
			this.height_ = height;
			this.radius_ = radius;
		}
		
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="p0"></param>
		/// <param name="p1"></param>
		/// <param name="radius"></param>
		public Cylinder( Vector3 p0, Vector3 p1, float radius )
		{
			// The centre is the midpoint and the height is the end-to-end distance. For example,
			// p0 (0,0,0) and p1 (0,0,4) give centre (0,0,2), axis (0,0,1) and height 4.
			this.center_ = ( p0 + p1 ) * 0.5f;
			this.axis_ = Vector3.Normalize( p1 - p0 );
			this.height_ = ( p1 - p0 ).Magnitude;
			this.radius_ = radius;
		}
		#endregion
		
		
		#region Operators
		/// <summary>
		/// Same-object definition.
		/// </summary>
		/// <param name="lhs"></param>
		/// <param name="rhs"></param>
		/// <returns></returns>
		public static bool operator == ( Cylinder lhs, Cylinder rhs )
		{
			// Fields are compared exactly, so tiny float differences make cylinders unequal.
			return lhs.center_ == rhs.center_ && lhs.axis_ == rhs.axis_ && lhs.height_ == rhs.height_ && lhs.radius_ == rhs.radius_;
		}
		
		/// <summary>
		/// Same-object definition.
		/// </summary>
		/// <param name="lhs"></param>
		/// <param name="rhs"></param>
		/// <returns></returns>
		public static bool operator != ( Cylinder lhs, Cylinder rhs )
		{
			return lhs.center_ != rhs.center_ || lhs.axis_ != rhs.axis_ || lhs.height_ != rhs.height_ || lhs.radius_ != rhs.radius_;
		}
		
		#endregion
		
		
		#region Manipulators
		/// <summary>
		/// Same-object definition.
		/// </summary>
		/// <param name="other"></param>
		/// <returns></returns>
		public override bool Equals ( object other )
		{
			if( other is Cylinder )
			{
				Cylinder lhs = ( Cylinder ) other;
				
				return ( center_ == lhs.center_ && axis_ == lhs.axis_ && height_ == lhs.height_ && radius_ == lhs.radius_ );
			}
			
			return false;
		}
		
		/// <summary>
		/// Get hash code for this class.
		/// </summary>
		/// <returns></returns>
		public override int GetHashCode()
		{
			// Equal cylinders have equal fields and therefore equal hashes, which keeps this
			// consistent with Equals.
			return center_.GetHashCode() ^ axis_.GetHashCode() ^ height_.GetHashCode() ^ radius_.GetHashCode();
		}
		
		#region Formats
		
		/// <summary>
		/// Format string.
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			return center_.ToString() + " " + axis_.ToString() + " " + height_.ToString() + " " + radius_.ToString();
		}
		
		/// <summary>
		/// Format string.
		/// </summary>
		/// <param name="provider"></param>
		/// <returns></returns>
		public String ToString( IFormatProvider provider )
		{
			return center_.ToString( provider ) + " " + axis_.ToString( provider ) + " " + height_.ToString( provider ) + " " + radius_.ToString( provider );
		}
		
		/// <summary>
		/// Format string.
		/// </summary>
		/// <param name="format"></param>
		/// <returns></returns>
		public string ToString( String format )
		{
			return center_.ToString( format ) + " " + axis_.ToString( format ) + " " + height_.ToString( format ) + " " + radius_.ToString( format );
		}
		
		/// <summary>
		/// Format string.
		/// </summary>
		/// <param name="format"></param>
		/// <param name="provider"></param>
		/// <returns></returns>
		public string ToString( String format, IFormatProvider provider )
		{
			return center_.ToString( format, provider ) + " " + axis_.ToString( format, provider ) + " " + height_.ToString( format, provider ) + " " + radius_.ToString( format, provider );
		}
		#endregion
		
		#region Parse
		/// <summary>
		/// Parse string.
		/// </summary>
		/// <param name="str"></param>
		/// <returns></returns>
		public static Cylinder Parse( string str )
		{
			if( str == null )
				throw new ArgumentNullException( "str" );

			// Eight space-separated fields in ToString order: centre, axis, height, radius. Each
			// .* is greedy, so any extra spaces land in the earlier fields and make float.Parse
			// fail there.
			Regex r = new Regex( @"(?<x>.*) (?<y>.*) (?<z>.*) (?<i>.*) (?<j>.*) (?<k>.*) (?<h>.*) (?<r>.*)", RegexOptions.None );
			Match m = r.Match( str );

			// Without a provider, numbers parse with the current culture, so round-tripping needs
			// the same culture that ToString used.
			if( m.Success )
				return new Cylinder( new Vector3(
					float.Parse( m.Result( "${x}" ) ),
					float.Parse( m.Result( "${y}" ) ),
					float.Parse( m.Result( "${z}" ) ) ),
					new Vector3( float.Parse( m.Result( "${i}" ) ),
					             float.Parse( m.Result( "${j}" ) ),
					             float.Parse( m.Result( "${k}" ) ) ),
					float.Parse( m.Result( "${h}" ) ),
					float.Parse( m.Result( "${r}" ) ) );
			throw new FormatException();
		}

		/// <summary>
		/// Parse string.
		/// </summary>
		/// <param name="str"></param>
		/// <param name="provider"></param>
		/// <returns></returns>
		public static Cylinder Parse( string str, IFormatProvider provider )
		{
			if( str == null )
				throw new ArgumentNullException( "str" );

			Regex r = new Regex( @"(?<x>.*) (?<y>.*) (?<z>.*) (?<i>.*) (?<j>.*) (?<k>.*) (?<h>.*) (?<r>.*)", RegexOptions.None );
			Match m = r.Match( str );

			if( m.Success )
				return new Cylinder( new Vector3(
					float.Parse( m.Result( "${x}" ), provider ),
					float.Parse( m.Result( "${y}" ), provider ),
					float.Parse( m.Result( "${z}" ), provider ) ),
					new Vector3( float.Parse( m.Result( "${i}" ), provider ),
					             float.Parse( m.Result( "${j}" ), provider ),
					             float.Parse( m.Result( "${k}" ), provider ) ),
					float.Parse( m.Result( "${h}" ), provider ),
					float.Parse( m.Result( "${r}" ), provider ) );
			throw new FormatException();
		}
		#endregion
		#endregion
		
		#region Properties
		/// <summary>
		/// Center.
		/// </summary>
		public Vector3 Center
		{
			get
			{
				return center_;
			}
			set
			{
				center_ = value;
			}
		}
		
		/// <summary>
		/// Axis.
		/// </summary>
		public Vector3 Axis
		{
			get
			{
				return axis_;
			}
			set
			{
				axis_ = value;
			}
		}
		
		/// <summary>
		/// Height.
		/// </summary>
		public float Height
		{
			get
			{
				return height_;
			}
			set
			{
				height_ = value;
			}
		}
		
		/// <summary>
		/// Half height.
		/// </summary>
		[Browsable(false)]
		public float HalfHeight
		{
			get
			{
				return height_ * 0.5f;
			}
		}
		
		/// <summary>
		/// Radius.
		/// </summary>
		public float Radius
		{
			get
			{
				return radius_;
			}
			set
			{
				radius_ = value;
			}
		}
		
		/// <summary>
		/// Gets area.
		/// </summary>
		[Browsable(false)]
		public float Area
		{
			get
			{
				// Side 2πrh plus two caps 2πr² gives 2πr(r + h). For example, r = 1 and h = 2 give
				// about 18.85.
				return Functions.TwoPi * radius_ * ( radius_ + height_ );
			}
		}
		
		/// <summary>
		/// Gets volume.
		/// </summary>
		[Browsable(false)]
		public float Volume
		{
			get
			{
				return MathHelper.Pi * radius_ * radius_ * height_;
			}
		}
		#endregion



		#region MEMBERS

		/// <summary>
		/// Calculates the box which is circumscribed about this <see cref="Cylinder"/>.
		/// </summary>
		/// <returns></returns>
		public Box GetCircumscribedBox()
		{
			Matrix3 axes = Matrix3.FromForward( axis_ );
			// Extents are half-sizes: the radius across, and half the height in the middle slot,
			// which takes the forward-derived axis.
			return new Box( Center, new Matrix3( axes[ 0 ], axes[ 2 ], -axes[ 1 ] ), new Vector3( radius_, height_ * 0.5f, radius_ ) );
		}

		/// <summary>
		/// Normalizes the specified cylinder.
		/// </summary>
		public void Normalize()
		{
			float length = axis_.Magnitude;

			// A zero-length axis is left as is, with no division.
			if( length > 0 )
			{
				// Dividing the axis by its length and multiplying the height by it keeps height *
				// axis, the end-to-end vector, unchanged. For example, axis (0,2,0) with height 3
				// becomes axis (0,1,0) with height 6.
				axis_ /= length;
				height_ *= length;
			}
		}

		/// <summary>
		/// Normalizes the specified cylinder.
		/// </summary>
		/// <param name="cylinder">The cylinder.</param>
		/// <returns></returns>
		public static Cylinder Normalize( Cylinder cylinder )
		{
			// The struct arrives by value, so only this copy changes and the caller's cylinder
			// keeps its axis.
			cylinder.Normalize();
			return cylinder;
		}

		/// <summary>
		/// Determines whether this cylinder contains the specified point.
		/// </summary>
		/// <param name="point">The point.</param>
		/// <returns>
		/// 	<c>true</c> if this cylinder contains the specified point; otherwise, <c>false</c>.
		/// </returns>
		public bool Contains( Vector3 point )
		{
			// Measures from the bottom end point, half the height back along the axis from the
			// centre. This assumes a unit-length axis.
			Vector3 diff = point - ( center_ - height_ * 0.5f * axis_ );
			// t is the height times the point's distance along the axis, so the range check
			// against height squared keeps projections within 0..height. For example, with height
			// 4, the centre gives t = 8 against hSqr = 16.
			float t = Vector3.Dot( diff, height_ * axis_ );
			float hSqr = height_ * height_;

			if( t < 0.0f || t > hSqr )
				return false;

			// Squared length minus squared axial projection leaves the squared distance from the
			// axis line. This holds only for a unit axis.
			float dist = Vector3.Dot( diff, diff ) - t * t / hSqr;
			if( !( dist <= radius_ * radius_ ) )
				return false;

			return true;
		}

		#endregion

	}
}
