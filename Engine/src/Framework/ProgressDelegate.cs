namespace Engine.Framework
{
	/// <summary>
	/// Represents the method that receives the progress of a long operation.
	/// </summary>
	/// <param name="progress">The fraction done, from 0 to 1.</param>
	public delegate void ProgressDelegate( float progress );
}
