// Stand-in for the native core library (core.dll): the Engine.Graphics part of its P/Invoke layer
// (SWIG's intermediary class). The functions are in Generated/Graphics and Handwritten.
namespace Engine.Graphics
{
	using System;
	using Engine.CoreStandIn;

	/// <summary>
	/// The native functions the Engine.Graphics wrappers call.
	/// </summary>
	internal static partial class Intermediary
	{
		/// <summary>
		/// The exception a native call left for its wrapper to throw.
		/// </summary>
		internal static class SWIGPendingException
		{
			public static bool Pending
			{
				get { return PendingException.Pending; }
			}

			public static Exception Retrieve()
			{
				return PendingException.Retrieve();
			}

			public static void Set(Exception exception)
			{
				PendingException.Set(exception);
			}
		}
	}
}
