namespace Engine.Graphics
{
	/// <summary>
	/// Specifies the kind of object a model is imported as.
	/// </summary>
	public enum ImportedObjectType : int
	{
		/// <summary>Chosen from the model.</summary>
		Auto = 0,

		/// <summary>A geometric object.</summary>
		GeometricObject = 1,

		/// <summary>A rigged object.</summary>
		RiggedObject = 2,

		/// <summary>An aggregate.</summary>
		Aggregate = 3,

		/// <summary>A scene.</summary>
		Scene = 4
	}
}
