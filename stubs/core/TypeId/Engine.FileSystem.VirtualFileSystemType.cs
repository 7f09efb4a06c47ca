// Stand-in for the native core library (core.dll): the kinds of virtual file system.
namespace Engine.FileSystem
{
	/// <summary>
	/// The values of <see cref="TypeId.GetVirtualFileSystemTypeId"/>.
	/// </summary>
	internal enum VirtualFileSystemType
	{
		Default = 1,
		Multiple = 2,
		LowLevel = 3,
		Stream = 4,
		Windows = 5,
		Dpk = 6,
		Zip = 7,
		Memory = 8,
	}
}
