// Stand-in for the native core library (core.dll): one layer of a Photoshop file as its layer record
// gives it.
namespace Engine.CoreStandIn
{
	/// <summary>
	/// A layer's name, bounds in the document, opacity (0 to 255), visibility and pixels.
	/// </summary>
	internal sealed class PsdLayer
	{
		internal string Name;
		internal int Left, Top, Right, Bottom;
		internal int Opacity = 255;
		internal bool Visible = true;

		/// <summary>
		/// ARGB values row by row over the layer's bounds, or null when the pixels were not read.
		/// Pixels in a form the reader does not know are transparent.
		/// </summary>
		internal int[] Argb;

		internal int Width
		{
			get { return System.Math.Max(0, Right - Left); }
		}

		internal int Height
		{
			get { return System.Math.Max(0, Bottom - Top); }
		}
	}
}
