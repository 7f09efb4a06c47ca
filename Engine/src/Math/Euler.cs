using System;
using System.ComponentModel;
using System.Globalization;
using System.Runtime.InteropServices;

namespace Engine.Math
{
	/// <summary>
	/// A rotation as angles in radians about X, Y and Z, applied in the given order. In the
	/// order ZXY the angles (x, y, z) give the same rotation as YawPitchRoll(y, x, z).
	/// </summary>
	[TypeConverter(typeof(ValueTypeConverter))]
	[StructLayout(LayoutKind.Sequential)]
	public struct Euler
	{
		internal float x_, y_, z_;
		internal EulerOrder order_;

		/// <summary>
		/// Creates a rotation from its angles in radians and their order.
		/// </summary>
		public Euler(float x, float y, float z, EulerOrder order)
		{
			x_ = x;
			y_ = y;
			z_ = z;
			order_ = order;
		}

		/// <summary>
		/// Returns the angles of the rotation part of a matrix; the rows are normalized first,
		/// so a scaling before the rotation is ignored. The X angle is kept in [-π/2, π/2];
		/// when it reaches ±π/2 the Z angle is taken as 0.
		/// </summary>
		public static Euler FromMatrix(Matrix3 m, EulerOrder order)
		{
			if (order != EulerOrder.ZXY)
				throw new ArgumentOutOfRangeException("order");
			Vector3 r0 = Vector3.Normalize(m[0]), r1 = Vector3.Normalize(m[1]), r2 = Vector3.Normalize(m[2]);
			// For Rz · Rx · Ry, row 2 is (cos x · sin y, -sin x, cos x · cos y) and column 1 of
			// the first two rows is (sin z · cos x, cos z · cos x).
			float x = (float)System.Math.Asin(Functions.Clamp(-r2.y_, -1f, 1f));
			if (System.Math.Abs(r2.y_) < 0.99999f)
				return new Euler(x, (float)System.Math.Atan2(r2.x_, r2.z_), (float)System.Math.Atan2(r0.y_, r1.y_), order);
			return new Euler(x, (float)System.Math.Atan2(-r0.z_, r0.x_), 0, order);
		}

		/// <summary>
		/// Returns the angles and the order separated by single spaces, as
		/// <see cref="Parse(string)"/> reads them.
		/// </summary>
		public override string ToString()
		{
			return x_ + " " + y_ + " " + z_ + " " + order_;
		}

		/// <summary>
		/// Reads three angles in radians and the order name, separated by white space, in the
		/// current culture.
		/// </summary>
		public static Euler Parse(string str)
		{
			if (str == null)
				throw new ArgumentNullException("str");
			string[] parts = str.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
			if (parts.Length != 4)
				throw new FormatException();
			return new Euler(float.Parse(parts[0], CultureInfo.CurrentCulture), float.Parse(parts[1], CultureInfo.CurrentCulture),
				float.Parse(parts[2], CultureInfo.CurrentCulture), (EulerOrder)Enum.Parse(typeof(EulerOrder), parts[3]));
		}
	}
}
