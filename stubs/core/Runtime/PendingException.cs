// Stand-in for the native core library (core.dll): the exception a native call leaves pending for
// its wrapper to throw after the call returns (SWIG's SWIGPendingException).
namespace Engine.CoreStandIn
{
	using System;

	/// <summary>
	/// One pending exception per thread. A failing native call sets it instead of throwing through
	/// the wrapper; the wrapper checks <see cref="Pending"/> and throws what <see cref="Retrieve"/>
	/// returns.
	/// </summary>
	internal static class PendingException
	{
		[ThreadStatic]
		private static Exception pending_;

		internal static bool Pending
		{
			get { return pending_ != null; }
		}

		/// <summary>
		/// Returns the pending exception and clears it.
		/// </summary>
		internal static Exception Retrieve()
		{
			Exception exception = pending_;
			pending_ = null;
			return exception;
		}

		/// <summary>
		/// Keeps the first exception until it is retrieved, as SWIG does.
		/// </summary>
		internal static void Set(Exception exception)
		{
			if(pending_ == null)
				pending_ = exception;
		}
	}
}
