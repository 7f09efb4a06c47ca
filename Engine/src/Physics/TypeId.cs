/*
 * Declares three P/Invoke entry points in core.dll, each taking a native object pointer and
 * returning an int type id for a collider, a rigid body or a collision space.
 */
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Security;

namespace Engine.Physics
{
	/// <summary>
	/// Hidden from editor member lists, and the runtime skips its unmanaged-code permission stack
	/// walk on each of these calls.
	/// </summary>
	[EditorBrowsable( EditorBrowsableState.Never )]
	[ SuppressUnmanagedCodeSecurity ]
	internal static class TypeId
	{
		[DllImport( "core.dll", EntryPoint = "CSharp_GetColliderTypeId" )]
		public static extern int GetColliderTypeId( System.IntPtr ptr );

		[DllImport( "core.dll", EntryPoint = "CSharp_GetRigidBodyTypeId" )]
		public static extern int GetRigidBodyTypeId( System.IntPtr ptr );

		[DllImport( "core.dll", EntryPoint = "CSharp_GetCollisionSpaceTypeId" )]
		public static extern int GetCollisionSpaceTypeId( System.IntPtr ptr );
	}
}
