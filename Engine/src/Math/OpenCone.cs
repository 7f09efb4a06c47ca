using System;
using System.ComponentModel;
using System.Text.RegularExpressions;

namespace Engine.Math
{
	/// <summary>
	/// Represents a cone without a base.
	/// </summary>
	[TypeConverter(typeof(ValueTypeConverter))]
	public struct OpenCone: IFormattable
	{
		/// <summary>
		/// Cone fields: the apex, the direction from the apex toward the base, the distance from
		/// the apex to the base along the axis, and the angle between the axis and the side in
		/// radians. Most members read the axis as unit length, but the constructors and setters
		/// keep whatever they are given.
		/// </summary>
		internal Vector3 vertex_;
		internal Vector3 axis_;
		internal float height_;
		internal float halfAngle_;
		/// <summary>
		/// Initializes a new instance of the <see cref="OpenCone"/> class.
		/// </summary>
		/// <param name="vertex">The vertex.</param>
		/// <param name="axis">The axis.</param>
		/// <param name="height">The height.</param>
		/// <param name="halfAngle">The half angle.</param>
		public OpenCone( Vector3 vertex, Vector3 axis, float height, float halfAngle )
		{
			vertex_ = vertex;
			axis_ = axis;
			height_ = height;
			halfAngle_ = halfAngle;
		}
		/// <summary>
		/// Initializes a new instance of the <see cref="OpenCone"/> class.
		/// </summary>
		/// <param name="vertex">The vertex.</param>
		/// <param name="axis">The axis.</param>
		/// <param name="height">The height.</param>
		/// <param name="halfAngle">The half angle.</param>
		public OpenCone( Vector3 vertex, Axis axis, float height, float halfAngle )
		{
			vertex_ = vertex;
			axis_ = Vector3.FromAxis( axis );
			height_ = height;
			halfAngle_ = halfAngle;
		}
		/// <summary>
		/// Initializes a new instance of the <see cref="OpenCone"/> class.
		/// </summary>
		/// <param name="vertex">The vertex.</param>
		/// <param name="baseCenter">The base center.</param>
		/// <param name="radius">The radius.</param>
		public OpenCone( Vector3 vertex, Vector3 baseCenter, float radius )
		{
			vertex_ = vertex;
			// The axis runs from the apex toward the base, so its length is the height.
			axis_ = baseCenter - vertex;
			// Defaults for a base center that coincides with the vertex: zero height and a
			// quarter-turn half angle.
			height_ = 0;
			halfAngle_ = (float)System.Math.PI / 2;
			float n = axis_.Magnitude;
			// Only divide when the length is positive; when base center equals vertex the defaults
			// above are kept.
			if( n > 0 )
			{
				axis_ /= n;
				height_ = n;
				// tan(halfAngle) = radius / height, so a radius of 1 at height 1 gives a half
				// angle of 45 degrees.
				halfAngle_ = (float)System.Math.Atan( radius / n );
			}
		}

		/// <summary>
		/// Compares two OpenCone objects. The result specifies whether the 
		/// values of the vertex, axis, height and half angle are equal.
		/// </summary>
		/// <param name="lhs">The first OpenCone to compare.</param>
		/// <param name="rhs">The second OpenCone to compare.</param>
		/// <returns>True if the values of the pairs of vertices, axes, 
		/// heights and angles are equal; false otherwise.</returns>
		public static bool operator == ( OpenCone lhs, OpenCone rhs )
		{
			return lhs.vertex_ == rhs.vertex_ &&
				lhs.axis_ == rhs.axis_ &&
				lhs.height_ == rhs.height_ &&
				lhs.halfAngle_ == rhs.halfAngle_;
		}
		/// <summary>
		/// Compares two OpenCone objects. The result specifies whether the 
		/// values of the vertex, axis, height or half angle are unequal.
		/// </summary>
		/// <param name="lhs">The first OpenCone to compare.</param>
		/// <param name="rhs">The second OpenCone to compare.</param>
		/// <returns>True if the values of the pair of vertices, axes, 
		/// heights or angles are unequal; false otherwise.</returns>
		public static bool operator != ( OpenCone lhs, OpenCone rhs )
		{
			return lhs.vertex_ != rhs.vertex_ ||
				lhs.axis_ != rhs.axis_ ||
				lhs.height_ != rhs.height_ ||
				lhs.halfAngle_ != rhs.halfAngle_;
		}

		/// <summary>
		/// Specifies whether this cone contains the same components as 
		/// the specified Object.
		/// </summary>
		/// <param name="other">The OpenCone to test for equality.</param>
		/// <returns>True if other is an OpenCone and has the same values
		/// as this cone.</returns>
		public override bool Equals( object other )
		{
			if( other is OpenCone )
			{
				OpenCone v = (OpenCone)other;
				return
					vertex_ == v.vertex_ &&
					axis_ == v.axis_ &&
					height_ == v.height_ &&
					halfAngle_ == v.halfAngle_;
			}
			return false;
		}
		/// <summary>
		/// Gets the hash code for this cone.
		/// </summary>
		/// <returns>A hash code for the current OpenCone.</returns>
		public override int GetHashCode()
		{
			// XOR of the component hashes; equal cones always give equal hashes since Equals
			// compares the same four fields.
			return vertex_.GetHashCode() ^
				axis_.GetHashCode() ^
				height_.GetHashCode() ^
				halfAngle_.GetHashCode();
		}
		/// <summary>
		/// Gets the string representation of the OpenCone in "vertex axis height angle" form.
		/// </summary>
		/// <returns>The string representation of the OpenCone.</returns>
		public override string ToString()
		{
			return
				vertex_.ToString() + " " +
				axis_.ToString() + " " +
				height_.ToString() + " " +
				halfAngle_.ToString();
		}
		/// <summary>
		/// Gets the string representation of the OpenCone in "vertex axis height angle" form.
		/// </summary>
		/// <param name="degrees">Whether to format the angle to degrees or radians.</param>
		/// <returns>The string representation of the OpenCone.</returns>
		public string ToString( bool degrees )
		{
			if( degrees )
				return
					vertex_.ToString() + " " +
					axis_.ToString() + " " +
					height_.ToString() + " " +
					Functions.Degrees( halfAngle_ );
			// When degrees is false the angle is written in radians.
			return ToString();
		}
		/// <summary>
		/// Converts the numeric value of the current OpenCone object to its equivalent 
		/// string representation using the specified culture-specific format information.
		/// </summary>
		/// <param name="provider">An IFormatProvider that supplies culture-specific 
		/// formatting information.</param>
		/// <returns>The string representation of the value of the current 
		/// OpenCone object as specified by provider.</returns>
		public string ToString( IFormatProvider provider )
		{
			return
				vertex_.ToString( provider ) + " " +
				axis_.ToString( provider ) + " " +
				height_.ToString( provider ) + " " +
				halfAngle_.ToString( provider );
		}
		/// <summary>
		/// Converts the numeric value of the current OpenCone object to its equivalent 
		/// string representation using the specified format.
		/// </summary>
		/// <param name="format">A numeric format string.</param>
		/// <returns>The string representation of the value of the current 
		/// OpenCone as specified by format.</returns>
		public string ToString( string format )
		{
			return
				vertex_.ToString( format ) + " " +
				axis_.ToString( format ) + " " +
				height_.ToString( format ) + " " +
				halfAngle_.ToString( format );
		}
		/// <summary>
		/// Converts the numeric value of the current OpenCone object to its equivalent 
		/// string representation using the specified format.
		/// </summary>
		/// <param name="format">A numeric format string.</param>
		/// <param name="provider">An IFormatProvider that supplies culture-specific 
		/// formatting information.</param>
		/// <returns>The string representation of the value of the current 
		/// OpenCone as specified by format.</returns>
		public string ToString( string format, IFormatProvider provider )
		{
			return
				vertex_.ToString( format, provider ) + " " +
				axis_.ToString( format, provider ) + " " +
				height_.ToString( format, provider ) + " " +
				halfAngle_.ToString( format, provider );
		}
		/// <summary>
		/// Converts the specified string of x, y, z, i, j, k, height and angle 
		/// floating-point values to an equivalent OpenCone.
		/// </summary>
		/// <param name="str">A string representing a OpenCone.</param>
		/// <returns>A OpenCone that represents the vector specified 
		/// by the str parameter.</returns>
		public static OpenCone Parse( string str )
		{
			if( str == null )
				throw new ArgumentNullException( "str" );
			// Each group is greedy and the groups are separated by single spaces, so the input
			// must hold exactly eight space-separated numbers; each Vector3 is read as three
			// separate groups, not as one token.
			Regex re = new Regex( @"(?<x>.*) (?<y>.*) (?<z>.*) (?<i>.*) (?<j>.*) (?<k>.*) (?<h>.*) (?<a>.*)", RegexOptions.None );
			Match m = re.Match( str );
			if( m.Success )
			{
				return new OpenCone(
					new Vector3(
						float.Parse( m.Result( "${x}" ) ),
						float.Parse( m.Result( "${y}" ) ),
						float.Parse( m.Result( "${z}" ) ) ),
					new Vector3(
						float.Parse( m.Result( "${i}" ) ),
						float.Parse( m.Result( "${j}" ) ),
						float.Parse( m.Result( "${k}" ) ) ),
					float.Parse( m.Result( "${h}" ) ),
					float.Parse( m.Result( "${a}" ) ) );
			}
			else
				throw new FormatException();
		}
		/// <summary>
		/// Converts the specified string of x, y, z, i, j, k, height and angle 
		/// floating-point values to an equivalent OpenCone.
		/// </summary>
		/// <param name="str">A string representing a OpenCone.</param>
		/// <param name="degrees">Whether the given angle is in degrees or radians. 
		/// If degrees is true then the angle will be converted to radians.</param>
		/// <returns>A OpenCone that represents the vector specified 
		/// by the str parameter.</returns>
		public static OpenCone Parse( string str, bool degrees )
		{
			if( str == null )
				throw new ArgumentNullException( "str" );
			Regex re = new Regex( @"(?<x>.*) (?<y>.*) (?<z>.*) (?<i>.*) (?<j>.*) (?<k>.*) (?<h>.*) (?<a>.*)", RegexOptions.None );
			Match m = re.Match( str );
			if( m.Success )
			{
				return new OpenCone(
					new Vector3(
						float.Parse( m.Result( "${x}" ) ),
						float.Parse( m.Result( "${y}" ) ),
						float.Parse( m.Result( "${z}" ) ) ),
					new Vector3(
						float.Parse( m.Result( "${i}" ) ),
						float.Parse( m.Result( "${j}" ) ),
						float.Parse( m.Result( "${k}" ) ) ),
					float.Parse( m.Result( "${h}" ) ),
					degrees ? Functions.Radians( float.Parse( m.Result( "${a}" ) ) ) : float.Parse( m.Result( "${a}" ) ) );
			}
			else
				throw new FormatException();
		}
		/// <summary>
		/// Converts the specified string of x, y, z, i, j, k, height and angle 
		/// floating-point values to an equivalent OpenCone using the specified culture-specific format information.
		/// </summary>
		/// <param name="str">A string representing a OpenCone.</param>
		/// <param name="provider">An IFormatProvider that supplies culture-specific formatting information about s.</param>
		/// <returns>A OpenCone that represents the vector specified 
		/// by the str parameter.</returns>
		public static OpenCone Parse( string str, IFormatProvider provider )
		{
			if( str == null )
				throw new ArgumentNullException( "str" );
			Regex re = new Regex( @"(?<x>.*) (?<y>.*) (?<z>.*) (?<i>.*) (?<j>.*) (?<k>.*) (?<h>.*) (?<a>.*)", RegexOptions.None );
			Match m = re.Match( str );
			if( m.Success )
			{
				return new OpenCone(
					new Vector3(
						float.Parse( m.Result( "${x}" ), provider ),
						float.Parse( m.Result( "${y}" ), provider ),
						float.Parse( m.Result( "${z}" ), provider ) ),
					new Vector3(
						float.Parse( m.Result( "${i}" ), provider ),
						float.Parse( m.Result( "${j}" ), provider ),
						float.Parse( m.Result( "${k}" ), provider ) ),
					float.Parse( m.Result( "${h}" ), provider ),
					float.Parse( m.Result( "${a}" ), provider ) );
			}
			else
				throw new FormatException();
		}
		/// <summary>
		/// Converts the specified string of x, y, z, i, j, k, height and angle 
		/// floating-point values to an equivalent OpenCone using the specified culture-specific format information.
		/// </summary>
		/// <param name="str">A string representing a OpenCone.</param>
		/// <param name="provider">An IFormatProvider that supplies culture-specific formatting information about s.</param>
		/// <param name="degrees">Whether the given angle is in degrees or radians. 
		/// If degrees is true then the angle will be converted to radians.</param>
		/// <returns>A OpenCone that represents the vector specified 
		/// by the str parameter.</returns>
		public static OpenCone Parse( string str, IFormatProvider provider, bool degrees )
		{
			if( str == null )
				throw new ArgumentNullException( "str" );
			Regex re = new Regex( @"(?<x>.*) (?<y>.*) (?<z>.*) (?<i>.*) (?<j>.*) (?<k>.*) (?<h>.*) (?<a>.*)", RegexOptions.None );
			Match m = re.Match( str );
			if( m.Success )
			{
				return new OpenCone(
					new Vector3(
						float.Parse( m.Result( "${x}" ), provider ),
						float.Parse( m.Result( "${y}" ), provider ),
						float.Parse( m.Result( "${z}" ), provider ) ),
					new Vector3(
						float.Parse( m.Result( "${i}" ), provider ),
						float.Parse( m.Result( "${j}" ), provider ),
						float.Parse( m.Result( "${k}" ), provider ) ),
					float.Parse( m.Result( "${h}" ), provider ),
					degrees ? Functions.Radians( float.Parse( m.Result( "${a}" ), provider ) ) : float.Parse( m.Result( "${a}" ), provider ) );
			}
			else
				throw new FormatException();
		}

		/// <summary>
		/// Creates an OpenCone from the given Cone.
		/// </summary>
		/// <param name="cone">The cone.</param>
		/// <returns>Equivalent OpenCone.</returns>
		public static OpenCone FromCone( Cone cone )
		{
			// Derives the half angle from the base radius and height; a zero height gives a
			// division by zero before the arctangent is taken.
			return new OpenCone( cone.Vertex, cone.Axis, cone.Height, (float)System.Math.Atan( cone.BaseRadius / cone.Height ) );
		}

		/// <summary>
		/// Gets or sets the vertex of the cone.
		/// </summary>
		public Vector3 Vertex
		{
			get { return vertex_; }
			set { vertex_ = value; }
		}
		/// <summary>
		/// Gets or sets the axis of the cone.
		/// </summary>
		public Vector3 Axis
		{
			get { return axis_; }
			set { axis_ = value; }
		}
		/// <summary>
		/// Gets or sets the height of the cone.
		/// </summary>
		public float Height
		{
			get { return height_; }
			set { height_ = value; }
		}
		/// <summary>
		/// Gets half the height of the cone.
		/// </summary>
		[Browsable( false )]
		public float HalfHeight
		{
			get { return height_ * 0.5f; }
		}
		/// <summary>
		/// Gets or sets the center of the base of the cone.
		/// </summary>
		[Browsable( false )]
		public Vector3 BaseCenter
		{
			get { return vertex_ + height_ * axis_; }
			set
			{
				// The axis comes out as a unit vector and the height as the distance to the base,
				// so the base center round-trips through the getter.
				axis_ = Vector3.Normalize( value - vertex_ );
				height_ = ( value - vertex_ ).Magnitude;
			}
		}
		/// <summary>
		/// Gets or sets the radius of the base of the cone.
		/// </summary>
		[Browsable( false )]
		public float BaseRadius
		{
			// The base radius is not stored; it is derived from height and half angle, for example
			// height 2 and half angle 45 degrees give radius 2.
			get { return height_ * (float)System.Math.Tan( halfAngle_ ); }
			// Keeps the height and changes only the angle to reach the new radius.
			set { halfAngle_ = (float)System.Math.Atan( value / height_ ); }
		}
		/// <summary>
		/// Gets or sets the half angle of the cone.
		/// </summary>
		public float HalfAngle
		{
			get { return halfAngle_; }
			set { halfAngle_ = value; }
		}
		/// <summary>
		/// Gets or sets the angle of the cone.
		/// </summary>
		[Browsable( false )]
		public float Angle
		{
			get { return halfAngle_ * 2; }
			set { halfAngle_ = value * 0.5f; }
		}
		/// <summary>
		/// Gets the slant height of the cone.
		/// </summary>
		[Browsable( false )]
		public float SlantHeight
		{
			// Side length from apex to base rim: height / cos(halfAngle), for example height 1 and
			// half angle 60 degrees give 2.
			get { return height_ / (float)System.Math.Cos( halfAngle_ ); }
		}
		/// <summary>
		/// Gets the area of the cone.
		/// </summary>
		[Browsable( false )]
		public float Area
		{
			get
			{
				float r = BaseRadius;
				// Lateral area pi * r * slant. With r = 3 and h = 4 the slant is 5, so the area is
				// 15 * pi. The base disc is not counted.
				return (float)System.Math.PI * r * (float)System.Math.Sqrt( r * r + height_ * height_ );
			}
		}
		/// <summary>
		/// Gets the volume of the cone.
		/// </summary>
		[Browsable( false )]
		public float Volume
		{
			get
			{
				float r = BaseRadius;
				// pi * r^2 * h / 3; with r = 3 and h = 4 the volume is 12 * pi.
				return (float)System.Math.PI * r * r * height_ / 3;
			}
		}

		/// <summary>
		/// <see cref="Primitive.GetCircumscribedBox"/>
		/// </summary>
		public Box GetCircumscribedBox()
		{
			// Builds a frame facing along the cone. The columns are then reordered so the box's
			// second axis runs along the cone axis, which is why the extents have half the height
			// in the middle.
			Matrix3 mat = Matrix3.FromForward( -axis_ );
			// The box center sits halfway between the apex and the base center.
			Vector3 pos = vertex_ + height_ * 0.5f * axis_;
			float r = BaseRadius;
			return new Box( pos, new Matrix3( mat[ 0 ], mat[ 2 ], -mat[ 1 ] ), new Vector3( r, height_ * 0.5f, r ) );
		}
		/// <summary>
		/// <see cref="Primitive.GetCircumscribedSphere"/>
		/// </summary>
		public Sphere GetCircumscribedSphere()
		{
			float r = BaseRadius;
			// A tall cone needs a sphere through both the apex and the base rim. A short one is
			// covered by the sphere around the base circle alone.
			if( height_ > r )
			{
				// http://www.flipcode.com/cgi-bin/fcmsga.cgi?msg_number=1243

				float sr = r * r + height_ * height_;
				// The center lies on the axis at distance d from the apex with d = (r^2 + h^2) /
				// (2h). For r = 3 and h = 4 this gives d = 25/8, which is also the radius.
				float sh = sr / ( 2.0f * height_ );
				return new Sphere( vertex_ + sh * axis_, sh );
			}
			return new Sphere( vertex_ + height_ * axis_, r );
		}

		/// <summary>
		/// Normalizes the cone.
		/// </summary>
		public void Normalize()
		{
			float n = axis_.Magnitude;
			if( n > 0 )
			{
				axis_ /= n;
				// Height is scaled by the old axis length so that vertex + height * axis still
				// lands on the same base center.
				height_ *= n;
			}
		}
		/// <summary>
		/// Normalizes the given cone.
		/// </summary>
		/// <param name="cone">The cone to normalize.</param>
		/// <returns>The normalized cone.</returns>
		public static OpenCone Normalize( OpenCone cone )
		{
			// The cone is a struct passed by value, so this changes only the copy that is
			// returned.
			cone.Normalize();
			return cone;
		}

		/// <summary>
		/// Performs an intersection test with the sphere.
		/// </summary>
		/// <param name="sphere">Sphere to test.</param>
		/// <returns>True if the sphere and cone intersect.</returns>
		public bool TestIntersection( Sphere sphere )
		{
			// These terms assume a half angle strictly between 0 and a quarter turn. A zero half
			// angle makes invsin infinite.
			float sin = (float)System.Math.Sin( halfAngle_ );
			float cos = (float)System.Math.Cos( halfAngle_ );
			float invsin = 1 / sin;
			float cosSqr = cos * cos;

			Vector3 CmV = sphere.center_ - vertex_;

			{
				// Moves the apex back along the axis by radius / sin. This widens the cone by the
				// sphere radius, so the first test only has to check the center point.
				Vector3 D = CmV + sphere.radius_ * invsin * axis_;
				float lenSqr = D.MagnitudeSquared;
				float E = Vector3.Dot( D, axis_ );
				// The center must be in front of the moved apex and inside the widened cone's
				// angle.
				if( E > 0 && E * E >= lenSqr * cosSqr )
				{
					float sinSqr = sin * sin;
					lenSqr = CmV.MagnitudeSquared;
					E = -Vector3.Dot( CmV, axis_ );
					// A center inside the backward cone at the original apex can touch only
					// through the apex region, so it hits only if its distance to the apex is
					// within the radius.
					if( E > 0 && E * E >= lenSqr * sinSqr )
					{
						float rSqr = sphere.radius_ * sphere.radius_;
						if( lenSqr > rSqr )
							return false;
					}
					// A height of float.MaxValue is read as an unbounded cone, so the cap at the
					// base plane is skipped.
					if( height_ < float.MaxValue )
					{
						// The sphere must also reach the half space at the base plane, facing
						// along the axis; a sphere wholly past the base does not count.
						if( !sphere.TestIntersection( new HalfSpace( axis_, vertex_ + height_ * axis_ ) ) )
							return false;
					}
					return true;
				}
			}
			return false;
		}
	}
}
