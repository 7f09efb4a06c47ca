using System;
using System.Runtime.InteropServices;

namespace Engine.Math
{
	/// <summary>
	/// A linear map followed by a translation: a point p goes to p · Basis + Origin.
	/// Concat(a, b) applies a first, then b, so a child's world transformation is
	/// Concat(local, parentWorld).
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct AffineTransform
	{
		internal Matrix3 basis_;
		internal Vector3 origin_;

		/// <summary>
		/// Creates a transformation from a basis and an origin.
		/// </summary>
		public AffineTransform(Matrix3 basis, Vector3 origin)
		{
			basis_ = basis;
			origin_ = origin;
		}

		/// <summary>
		/// Creates a transformation from a basis and an origin in the XY plane.
		/// </summary>
		public AffineTransform(Matrix3 basis, Vector2 origin)
			: this(basis, new Vector3(origin.x_, origin.y_, 0))
		{
		}

		/// <summary>
		/// Creates a transformation from the basis elements row by row, then the origin.
		/// </summary>
		public AffineTransform(float m00, float m01, float m02, float m10, float m11, float m12, float m20, float m21, float m22, float x, float y, float z)
			: this(new Matrix3(m00, m01, m02, m10, m11, m12, m20, m21, m22), new Vector3(x, y, z))
		{
		}

		/// <summary>
		/// The identity transformation.
		/// </summary>
		public static AffineTransform Identity { get { return new AffineTransform(Matrix3.Identity, Vector3.Zero); } }

		/// <summary>
		/// The transformation that maps every point to the origin.
		/// </summary>
		public static AffineTransform Zero { get { return new AffineTransform(); } }

		/// <summary>
		/// Gets or sets the linear part; its rows are the images of the axes.
		/// </summary>
		public Matrix3 Basis { get { return basis_; } set { basis_ = value; } }

		/// <summary>
		/// Gets or sets the translation: the image of the zero point.
		/// </summary>
		public Vector3 Origin { get { return origin_; } set { origin_ = value; } }

		/// <summary>
		/// Returns the transformation that applies a, then b.
		/// </summary>
		public static AffineTransform Concat(AffineTransform a, AffineTransform b)
		{
			return new AffineTransform(Matrix3.Concat(a.basis_, b.basis_), Vector3.Transform(a.origin_, b));
		}

		/// <summary>
		/// Returns the transformation that applies a, then b, then c.
		/// </summary>
		public static AffineTransform Concat(AffineTransform a, AffineTransform b, AffineTransform c)
		{
			return Concat(Concat(a, b), c);
		}

		/// <summary>
		/// Puts t before this transformation: this becomes Concat(t, this).
		/// </summary>
		public void PreConcat(AffineTransform t)
		{
			this = Concat(t, this);
		}

		/// <summary>
		/// Returns the inverse: Concat(t, Inverse(t)) is the identity.
		/// </summary>
		public static AffineTransform Inverse(AffineTransform t)
		{
			Matrix3 inv = Matrix3.Inverse(t.basis_);
			return new AffineTransform(inv, -Vector3.Transform(t.origin_, inv));
		}

		/// <summary>
		/// Returns the transformation with its basis orthonormalized (scale and shear removed)
		/// and the same origin.
		/// </summary>
		public static AffineTransform Orthonormalize(AffineTransform t)
		{
			return new AffineTransform(Matrix3.Orthonormalize(t.basis_), t.origin_);
		}

		/// <summary>
		/// Returns a translation.
		/// </summary>
		public static AffineTransform Translation(Vector3 offset)
		{
			return new AffineTransform(Matrix3.Identity, offset);
		}

		/// <summary>
		/// Returns a translation in the XY plane.
		/// </summary>
		public static AffineTransform Translation(Vector2 offset)
		{
			return new AffineTransform(Matrix3.Identity, offset);
		}

		/// <summary>
		/// Returns a translation.
		/// </summary>
		public static AffineTransform Translation(float x, float y, float z)
		{
			return Translation(new Vector3(x, y, z));
		}

		/// <summary>
		/// Returns a scaling about the zero point.
		/// </summary>
		public static AffineTransform Scaling(Vector3 scale)
		{
			return new AffineTransform(Matrix3.Scaling(scale), Vector3.Zero);
		}

		/// <summary>
		/// Returns a scaling about the zero point.
		/// </summary>
		public static AffineTransform Scaling(float x, float y, float z)
		{
			return Scaling(new Vector3(x, y, z));
		}

		/// <summary>
		/// Returns a rotation about a coordinate axis through the zero point.
		/// </summary>
		public static AffineTransform Rotation(Axis axis, float angle)
		{
			return new AffineTransform(Matrix3.Rotation(axis, angle), Vector3.Zero);
		}

		/// <summary>
		/// Returns a rotation about a unit axis through the zero point.
		/// </summary>
		public static AffineTransform Rotation(Vector3 axis, float angle)
		{
			return new AffineTransform(Matrix3.Rotation(axis, angle), Vector3.Zero);
		}

		/// <summary>
		/// Returns a rotation about the zero point.
		/// </summary>
		public static AffineTransform Rotation(YawPitchRoll rotation)
		{
			return new AffineTransform(Matrix3.Rotation(rotation), Vector3.Zero);
		}

		/// <summary>
		/// Tells whether basis and origin match the other's to within 1e-5 per element.
		/// </summary>
		public bool ApproxEquals(AffineTransform other)
		{
			return basis_.ApproxEquals(other.basis_) && origin_.ApproxEquals(other.origin_);
		}

		/// <summary>
		/// Returns the 4×4 matrix with the basis in the upper rows and the origin in the last
		/// row, for row vectors (x, y, z, 1).
		/// </summary>
		public static explicit operator Matrix4(AffineTransform t)
		{
			Matrix3 b = t.basis_;
			return new Matrix4(
				b.m00_, b.m01_, b.m02_, 0,
				b.m10_, b.m11_, b.m12_, 0,
				b.m20_, b.m21_, b.m22_, 0,
				t.origin_.x_, t.origin_.y_, t.origin_.z_, 1);
		}

		/// <summary>
		/// Tells whether the two values are equal, comparing exactly.
		/// </summary>
		public static bool operator ==(AffineTransform a, AffineTransform b)
		{
			return a.basis_ == b.basis_ && a.origin_ == b.origin_;
		}

		/// <summary>
		/// Tells whether the two values differ.
		/// </summary>
		public static bool operator !=(AffineTransform a, AffineTransform b)
		{
			return !(a == b);
		}

		/// <summary>
		/// Tells whether obj is a AffineTransform equal to this one.
		/// </summary>
		public override bool Equals(object obj)
		{
			return obj is AffineTransform && this == (AffineTransform)obj;
		}

		/// <summary>
		/// Returns a hash code that agrees with Equals.
		/// </summary>
		public override int GetHashCode()
		{
			return basis_.GetHashCode() ^ origin_.GetHashCode();
		}

		/// <summary>
		/// Returns the basis elements row by row, then the origin, separated by single spaces.
		/// </summary>
		public override string ToString()
		{
			return basis_.ToString() + " " + origin_.ToString();
		}
	}
}
