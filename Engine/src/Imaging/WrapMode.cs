using System.Security;
using System.Xml.Schema;

namespace Engine.Imaging
{
	/// <summary>
	/// Sprite wrap mode.
	/// </summary>
	public enum WrapMode : int
	{
		/// <summary>
		/// Clamp. 
		/// </summary>
		Clamp,

		/// <summary>
		/// Repeat.
		/// </summary>
		Repeat,

		/// <summary>
		/// Mirrored repeat.
		/// </summary>
		MirroredRepeat,

		/// <summary>
		/// Clamp to the border colour.
		/// </summary>
		ClampToBorder,

		/// <summary>
		/// No wrapping.
		/// </summary>
		None
	}
}
