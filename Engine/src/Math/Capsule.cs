using System;
using System.Text.RegularExpressions;
using System.ComponentModel;

namespace Engine.Math
{
	/// <summary>
	/// A converter for matrix2 values from/to strings.
	/// </summary>
	public class Matrix2Converter : ExpandableObjectConverter
	{
		/// <summary>
		/// Returns a value indicating whether this converter supports standard values.
		/// </summary>
		/// <param name="context">
		/// A ITypeDescriptorContext that indicates the context information from a formatter.
		/// </param>
		/// <returns>
		/// The value indicating of standard values are supported.
		/// </returns>
		public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
		{
			return true;
		}

		/// <summary>
		/// Returns a StandardValuesCollection of standard values for a supplied formatter context.
		/// </summary>
		/// <param name="context">
		/// A ITypeDescriptorContext that indicates the context information from a formatter.
		/// </param>
		/// <returns>
		/// A TypeConverter.StandardValuesCollection containing a standard set of valid values for the object or null if there are no standard values.
		/// </returns>
		public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
		{
			// Zero and Identity appear as the choices in the property grid's drop-down. Other
			// values can still be typed in, because the list is not marked exclusive.
			return new TypeConverter.StandardValuesCollection(new object[] { Matrix2.Zero, Matrix2.Identity });
		}

		/// <summary>
		/// Returns whether this converter can convert an object of the given type to the type of this converter.
		/// </summary>
		/// <param name="context">
		/// A ITypeDescriptorContext that indicates the context information from a formatter.
		/// </param>
		/// <param name="type">
		/// A Type that indicates the source type.
		/// </param>
		/// <returns>
		/// True if the object of the type can be converted to this type; false otherwise.
		/// </returns>
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type type)
		{
			if (type == typeof(string)) return true;
			return base.CanConvertFrom(context, type);
		}

		/// <summary>
		/// Converts the given object to the type of this converter, using the specified context and culture information.
		/// </summary>
		/// <param name="context">
		/// A ITypeDescriptorContext that indicates the context information from a formatter.
		/// </param>
		/// <param name="culture">
		/// A CultureInfo that indicates the globalization properties of a specific culture.
		/// </param>
		/// <param name="obj">
		/// The Object value to convert.
		/// </param>
		/// <returns>
		/// The converted value, if applicable.
		/// </returns>
		public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object obj)
		{
			string str = obj as string;
			// Text is parsed with the culture the designer passes in. Any other source type goes
			// to the base converter.
			if (str != null) return Matrix2.Parse(str, culture);
			return base.ConvertFrom(context, culture, obj);
		}

		/// <summary>
		/// Returns whether this converter can convert the object to the specified type.
		/// </summary>
		/// <param name="context">
		/// A ITypeDescriptorContext that indicates the context information from a formatter. This object encapsulates information about the design-time container.
		/// </param>
		/// <param name="type">
		/// A Type that indicates the desired destination type.
		/// </param>
		/// <returns>
		/// True if the object of the type can be converted to this type; false otherwise.
		/// </returns>
		public override bool CanConvertTo(ITypeDescriptorContext context, Type type)
		{
			if (type == typeof(string)) return true;
			return base.CanConvertTo(context, type);
		}

		/// <summary>
		/// Converts the given value object to the specified type, using the specified context and culture information.
		/// </summary>
		/// <param name="context">
		/// A ITypeDescriptorContext that indicates the context information from a formatter. This object encapsulates information about the design-time container.
		/// </param>
		/// <param name="culture">
		/// A CultureInfo that indicates the globalization properties of a specific culture.
		/// </param>
		/// <param name="obj">
		/// The Object value to convert.
		/// </param>
		/// <param name="type">
		/// The destination Type to convert the value.
		/// </param>
		/// <returns>
		/// The converted value, if applicable.
		/// </returns>
		public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object obj, Type type)
		{
			// Only string output is handled here, written with the given culture so that
			// ConvertFrom can read it back under the same culture.
			if (type == typeof(string)) return ((Matrix2)obj).ToString(culture);
			return base.ConvertTo(context, culture, obj, type);
		}
	}

	/// <summary>
	/// A capsule.
	/// </summary>
	[TypeConverter(typeof(ValueTypeConverter))]
	public struct Capsule : IFormattable
	{
		/// <summary>
		/// Center.
		/// </summary>
		internal Vector3 center_;

		/// <summary>
		/// Direction vector of the cylinder axis.
		/// </summary>
		internal Vector3 axis_;

		/// <summary>
		/// Height.
		/// </summary>
		internal float height_;

		/// <summary>
		/// Radius.
		/// </summary>
		internal float radius_;

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="center">
		/// Center.
		/// </param>
		/// <param name="axis">
		/// Direction vector of the cylinder axis.
		/// </param>
		/// <param name="height">
		/// Height.
		/// </param>
		/// <param name="radius">
		/// Radius.
		/// </param>
		public Capsule(Vector3 center, Vector3 axis, float height, float radius)
		{
			// The axis is stored exactly as given, with no normalization, so it may have any
			// length until Normalize is called.
			center_ = center;
			axis_ = axis;
			height_ = height;
			radius_ = radius;
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="center">
		/// Center.
		/// </param>
		/// <param name="axis">
		/// Direction of the cylinder axis.
		/// </param>
		/// <param name="height">
		/// Height.
		/// </param>
		/// <param name="radius">
		/// Radius.
		/// </param>
		public Capsule(Vector3 center, Axis axis, float height, float radius)
		{
			center_ = center;
			axis_ = Vector3.FromAxis(axis);
			height_ = height;
			radius_ = radius;
		}

		/// <summary>
		/// Constructor from two points on the cylinder axis and a radius.
		/// </summary>
		/// <param name="p0">
		/// First point on the cylinder axis.
		/// </param>
		/// <param name="p1">
		/// Second point on the cylinder axis.
		/// </param>
		/// <param name="radius">
		/// Radius.
		/// </param>
		public Capsule(Vector3 p0, Vector3 p1, float radius)
		{
			// The center is the midpoint and the height is the full p0 to p1 distance. Example: p0
			// (0,0,0) and p1 (0,4,0) give center (0,2,0), axis (0,1,0) and height 4.
			center_ = (p0 + p1) * 0.5f;
			axis_ = Vector3.Normalize(p1 - p0);
			height_ = (p1 - p0).Magnitude;
			radius_ = radius;
		}

		/// <summary>
		/// Equal operator.
		/// </summary>
		/// <param name="lhs">
		/// The first operand.
		/// </param>
		/// <param name="rhs">
		/// The second operand;
		/// </param>
		/// <returns>
		/// True if the two instances are equal; otherwise, false.
		/// </returns>
		public static bool operator ==(Capsule lhs, Capsule rhs)
		{
			// Fields are compared exactly, with no tolerance. A NaN field makes == false and !=
			// true even for the same instance.
			return lhs.center_ == rhs.center_ && lhs.axis_ == rhs.axis_ && lhs.height_ == rhs.height_ && lhs.radius_ == rhs.radius_;
		}

		/// <summary>
		/// Not equal operator.
		/// </summary>
		/// <param name="lhs">
		/// The first operand.
		/// </param>
		/// <param name="rhs">
		/// The second operand;
		/// </param>
		/// <returns>
		/// True if the two instances are not equal; otherwise, false.
		/// </returns>
		public static bool operator !=(Capsule lhs, Capsule rhs)
		{
			return lhs.center_ != rhs.center_ || lhs.axis_ != rhs.axis_ || lhs.height_ != rhs.height_ || lhs.radius_ != rhs.radius_;
		}

		/// <summary>
		/// Gets a value indicating whether the current instance is equal to another object.
		/// </summary>
		/// <param name="other">
		/// An object to compare with this instance.
		/// </param>
		/// <returns>
		/// True if this instance is equal to other; otherwise, false.
		/// </returns>
		public override bool Equals(object other)
		{
			// Uses the same exact field comparison as ==, so Equals and == always agree. A boxed
			// value of any other type gives false.
			if (other is Capsule)
			{
				Capsule rhs = (Capsule)other;
				return center_ == rhs.center_ && axis_ == rhs.axis_ && height_ == rhs.height_ && radius_ == rhs.radius_;
			}
			return false;
		}

		/// <summary>
		/// Returns the hash code for this instance.
		/// </summary>
		/// <returns>
		/// A 32-bit signed integer hash code.
		/// </returns>
		public override int GetHashCode()
		{
			// Equal capsules have equal field hashes, so XOR keeps GetHashCode consistent with
			// Equals. Capsules whose field hashes swap places collide.
			return center_.GetHashCode() ^ axis_.GetHashCode() ^ height_.GetHashCode() ^ radius_.GetHashCode();
		}

		/// <summary>
		/// Returns a string representation of the values of this instance.
		/// </summary>
		/// <returns>
		/// A string containing the center, axis, height and radius separated by spaces.
		/// </returns>
		public override string ToString()
		{
			return center_.ToString() + " " + axis_.ToString() + " " + height_.ToString() + " " + radius_.ToString();
		}

		/// <summary>
		/// Returns a string representation of the values of this instance using the given culture-specific format information.
		/// </summary>
		/// <param name="provider">
		/// Culture-specific format information.
		/// </param>
		/// <returns>
		/// A string containing the center, axis, height and radius separated by spaces.
		/// </returns>
		public string ToString(IFormatProvider provider)
		{
			return center_.ToString(provider) + " " + axis_.ToString(provider) + " " + height_.ToString(provider) + " " + radius_.ToString(provider);
		}

		/// <summary>
		/// Returns a string representation of the values of this instance using the given numeric format.
		/// </summary>
		/// <param name="format">
		/// Numeric format.
		/// </param>
		/// <returns>
		/// A string containing the center, axis, height and radius separated by spaces.
		/// </returns>
		public string ToString(string format)
		{
			return center_.ToString(format) + " " + axis_.ToString(format) + " " + height_.ToString(format) + " " + radius_.ToString(format);
		}

		/// <summary>
		/// Returns a string representation of the values of this instance using the given numeric format and culture-specific format information.
		/// </summary>
		/// <param name="format">
		/// Numeric format.
		/// </param>
		/// <param name="provider">
		/// Culture-specific format information.
		/// </param>
		/// <returns>
		/// A string containing the center, axis, height and radius separated by spaces.
		/// </returns>
		public string ToString(string format, IFormatProvider provider)
		{
			return center_.ToString(format, provider) + " " + axis_.ToString(format, provider) + " " + height_.ToString(format, provider) + " " + radius_.ToString(format, provider);
		}

		/// <summary>
		/// Converts a value of type String to its Capsule equivalent.
		/// </summary>
		/// <param name="str">
		/// The string to parse.
		/// </param>
		/// <returns>
		/// An equivalent instance of the Capsule type.
		/// </returns>
		public static Capsule Parse(string str)
		{
			if (str == null) throw new ArgumentNullException("str");
			// The pattern splits on single spaces into eight fields: center x y z, axis i j k,
			// height, radius. Each .* is greedy, so surplus tokens pile into the first field and
			// float.Parse then rejects it. Fewer than eight fields fail the match and throw
			// FormatException.
			Regex r = new Regex(@"(?<x>.*) (?<y>.*) (?<z>.*) (?<i>.*) (?<j>.*) (?<k>.*) (?<h>.*) (?<r>.*)", RegexOptions.None);
			Match m = r.Match(str);
			if (m.Success)
			{
				return new Capsule(
					new Vector3(float.Parse(m.Result("${x}")), float.Parse(m.Result("${y}")), float.Parse(m.Result("${z}"))),
					new Vector3(float.Parse(m.Result("${i}")), float.Parse(m.Result("${j}")), float.Parse(m.Result("${k}"))),
					float.Parse(m.Result("${h}")),
					float.Parse(m.Result("${r}")));
			}
			else
			{
				throw new FormatException();
			}
		}

		/// <summary>
		/// Converts a value of type String to its Capsule equivalent using the given culture-specific format information.
		/// </summary>
		/// <param name="str">
		/// The string to parse.
		/// </param>
		/// <param name="provider">
		/// Culture-specific format information.
		/// </param>
		/// <returns>
		/// An equivalent instance of the Capsule type.
		/// </returns>
		public static Capsule Parse(string str, IFormatProvider provider)
		{
			if (str == null) throw new ArgumentNullException("str");
			Regex r = new Regex(@"(?<x>.*) (?<y>.*) (?<z>.*) (?<i>.*) (?<j>.*) (?<k>.*) (?<h>.*) (?<r>.*)", RegexOptions.None);
			Match m = r.Match(str);
			if (m.Success)
			{
				return new Capsule(
					new Vector3(float.Parse(m.Result("${x}"), provider), float.Parse(m.Result("${y}"), provider), float.Parse(m.Result("${z}"), provider)),
					new Vector3(float.Parse(m.Result("${i}"), provider), float.Parse(m.Result("${j}"), provider), float.Parse(m.Result("${k}"), provider)),
					float.Parse(m.Result("${h}"), provider),
					float.Parse(m.Result("${r}"), provider));
			}
			else
			{
				throw new FormatException();
			}
		}

		/// <summary>
		/// Gets or sets the center.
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
		/// Gets or sets the direction vector of the cylinder axis.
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
		/// Gets or sets the height.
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
		/// Gets the half height.
		/// </summary>
		[Browsable(false)]
		public float HalfHeight
		{
			get
			{
				// Marked non-browsable, like Area and Volume, because it is derived from Height
				// and cannot be set in the property grid.
				return height_ * 0.5f;
			}
		}

		/// <summary>
		/// Gets or sets the radius.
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
		/// Gets the area.
		/// </summary>
		[Browsable(false)]
		public float Area
		{
			get
			{
				// Area is 2πr(2r + h), that is 4πr² for the two hemispherical caps plus 2πrh for
				// the cylinder wall. So height is the length of the cylindrical part only.
				// Example: r = 1, h = 2 gives 2π·1·4 ≈ 25.13.
				return Functions.TwoPi * radius_ * (2.0f * radius_ + height_);
			}
		}

		/// <summary>
		/// Gets the volume.
		/// </summary>
		[Browsable(false)]
		public float Volume
		{
			get
			{
				// Volume is πr²(4r/3 + h), that is (4/3)πr³ for the caps plus πr²h for the
				// cylinder. Example: r = 1, h = 2 gives π·(1.333 + 2) ≈ 10.47.
				return MathHelper.Pi * radius_ * radius_ * (4.0f * radius_ / 3.0f + height_);
			}
		}

		/// <summary>
		/// Gets the circumscribed box around this capsule.
		/// </summary>
		/// <returns>
		/// The circumscribed box around this capsule.
		/// </returns>
		public Box GetCircumscribedBox()
		{
			Matrix3 m = Matrix3.FromForward(axis_);
			// The extents put height/2 + radius on the second box axis and radius on the other
			// two. The rows of m are reordered, and one is negated, so that this second axis
			// follows the capsule axis. Example: r = 1, h = 4 gives extents (1, 3, 1).
			return new Box(Center, new Matrix3(m[0], m[2], -m[1]), new Vector3(radius_, height_ * 0.5f + radius_, radius_));
		}

		/// <summary>
		/// Normalizes the direction vector and update the height accordingly.
		/// </summary>
		public void Normalize()
		{
			// Dividing the axis by its length while multiplying the height by it keeps the product
			// axis * height unchanged. Example: axis (0,2,0) with height 3 becomes axis (0,1,0)
			// with height 6.
			float len = axis_.Magnitude;

			// A zero-length axis is left as it is, so the division by zero is never reached.
			if (len > 0.0f)
			{
				axis_ /= len;
				height_ *= len;
			}
		}

		/// <summary>
		/// Returns a new instance that contains the normalized values of the specified instance.
		/// </summary>
		/// <param name="capsule">
		/// The instance to normalize.
		/// </param>
		/// <returns>
		/// A new instance that contains the normalized values of the specified instance.
		/// </returns>
		public static Capsule Normalize(Capsule capsule)
		{
			// The capsule is a struct passed by value, so only this local copy is normalized and
			// the caller's argument keeps its values.
			capsule.Normalize();

			return capsule;
		}
	} //Capsule
}
