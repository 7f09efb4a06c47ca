// Stand-in for the native core library (core.dll): the values its properties start with where a
// zero would be wrong (identity transforms, white colours, the camera's field of view, ...).
namespace Engine.CoreStandIn
{
	using Engine.Imaging;
	using Engine.Math;

	/// <summary>
	/// Native defaults of properties that are not zero. The generated getters name them.
	/// </summary>
	internal static class Defaults
	{
		internal static readonly AffineTransform Identity = AffineTransform.Identity;

		internal static readonly Matrix3 Identity3 = Matrix3.Identity;

		internal static readonly Matrix4 Identity4 = Matrix4.Identity;

		internal static readonly Quaternion IdentityRotation = new Quaternion { w_ = 1f };

		internal static readonly Color3 White3 = Color3.White;

		internal static readonly Color4 White4 = Color4.White;

		/// <summary>
		/// A camera's horizontal and vertical field of view, 45 degrees, in radians.
		/// </summary>
		internal const float FieldOfView = 0.7853982f;

		internal static readonly Vector2 FieldOfView2 = new Vector2(FieldOfView, FieldOfView);

		/// <summary>
		/// A heightfield's bounds: a box 128 units wide centred on the origin.
		/// </summary>
		internal static readonly AxisAlignedBox HeightfieldBounds = new AxisAlignedBox(new Vector3(-64f, -64f, -64f), new Vector3(64f, 64f, 64f));
	}
}
