// Stand-in for the native core library (core.dll): a memory stream that hands its bytes to a file
// system when closed (archive entries, stream file systems).
namespace Engine.CoreStandIn
{
	using System;
	using System.IO;

	/// <summary>
	/// Collects what is written and passes the bytes on once, when the stream is closed.
	/// </summary>
	internal sealed class CommitStream : MemoryStream
	{
		private readonly Action<byte[]> commit_;
		private bool committed_;

		internal CommitStream(byte[] initial, Action<byte[]> commit)
		{
			commit_ = commit;
			if(initial != null)
			{
				Write(initial, 0, initial.Length);
				Position = 0;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing && !committed_)
			{
				committed_ = true;
				commit_(ToArray());
			}

			base.Dispose(disposing);
		}
	}
}
