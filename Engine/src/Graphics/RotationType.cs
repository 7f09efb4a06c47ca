namespace Engine.Graphics
{
	/// <summary>
	/// Specifies how a rotation is represented.
	/// </summary>
	public enum RotationType : int
	{
		/// <summary>Euler angles.</summary>
		Euler = 0
	}
}
