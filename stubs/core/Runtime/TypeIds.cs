// Stand-in for the native core library (core.dll): the answers to the wrappers' type-id questions,
// from the most derived kind of each object.
namespace Engine.CoreStandIn
{
	using System;

	/// <summary>
	/// A family of kinds numbered in order, as a wrapper's type-id switch expects them.
	/// </summary>
	internal sealed class TypeIds
	{
		private readonly string[] kinds_;
		private readonly int first_;

		/// <summary>
		/// The kinds of a family; the first gets the number first, the next one more, and so on.
		/// </summary>
		internal TypeIds(int first, params string[] kinds)
		{
			first_ = first;
			kinds_ = kinds;
		}

		/// <summary>
		/// The number of the object's kind in this family, or 0 when it is not one of them.
		/// </summary>
		internal int Of(IntPtr handle)
		{
			int index = Array.IndexOf(kinds_, Native.KindOf(handle));
			return index < 0 ? 0 : first_ + index;
		}
	}
}
