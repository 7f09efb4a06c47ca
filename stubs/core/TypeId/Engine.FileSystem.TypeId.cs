// Stand-in for the native core library (core.dll): the type ids the Engine.FileSystem wrappers ask
// for to build the wrapper of a file system's real class.
namespace Engine.FileSystem
{
	using System;
	using Engine.CoreStandIn;

	/// <summary>
	/// Type ids of virtual file systems.
	/// </summary>
	internal static class TypeId
	{
		private static readonly TypeIds fileSystems_ = new TypeIds(1, "VirtualFileSystem", "MultipleFileSystem", "LowLevelFileSystem", "StreamFileSystem", "WindowsFileSystem", "DpkFileSystem", "ZipFileSystem", "MemoryFileSystem");

		internal static VirtualFileSystemType GetVirtualFileSystemTypeId(IntPtr handle)
		{
			return (VirtualFileSystemType)fileSystems_.Of(handle);
		}
	}
}
