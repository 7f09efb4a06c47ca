namespace Engine.Graphics
{
	/// <summary>
	/// Specifies the frame a transformation is expressed in.
	/// </summary>
	public enum ReferenceFrame : int
	{
		/// <summary>No frame.</summary>
		Null = 0,

		/// <summary>The frame of the owner.</summary>
		Owner = 1,

		/// <summary>The world frame.</summary>
		World = 2
	}
}
