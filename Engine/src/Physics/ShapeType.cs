namespace Engine.Physics
{
	/// <summary>
	/// Enumerates physics shape types.
	/// </summary>
	public enum ShapeType : int
	{
		/// <summary>
		/// Empty.
		/// </summary>
		Empty				= 0,

		/// <summary>
		/// Plane.
		/// </summary>
		Plane				= 1,

		/// <summary>
		/// Axis aligned box.
		/// </summary>
		AxisAlignedBox		= 2,

		/// <summary>
		/// Box.
		/// </summary>
		Box					= 3,

		/// <summary>
		/// Sphere.
		/// </summary>
		Sphere				= 4,

		/// <summary>
		/// Cylinder.
		/// </summary>
		Cylinder			= 5,

		/// <summary>
		/// Capsule.
		/// </summary>
		Capsule				= 6,

		/// <summary>
		/// Cone.
		/// </summary>
		Cone				= 7,

		/// <summary>
		/// Convex polyhedron.
		/// </summary>
		ConvexPolyhedron	= 8,

		/// <summary>
		/// Concave polyhedron.
		/// </summary>
		ConcavePolyhedron	= 9,

		/// <summary>
		/// Mesh.
		/// </summary>
		Mesh				= 10,

		/// <summary>
		/// Heightfield.
		/// </summary>
		Heightfield			= 11
	}
}
