// Stand-in for the native core library (core.dll): the Engine.Graphics aggregate functions written by
// hand: objects and cameras that leave an aggregate leave its hierarchy and its active camera.
namespace Engine.Graphics
{
	using System;
	using System.Runtime.InteropServices;
	using Engine.CoreStandIn;

	internal static partial class Intermediary
	{
		/// <summary>
		/// Removes an object; the wrapper takes it back. It leaves its parent and its children
		/// leave it, since parent and child share their owner.
		/// </summary>
		public static bool Aggregate_RemoveObject(HandleRef self, HandleRef nullObject)
		{
			LeaveAggregate(self, Native.Find(nullObject));
			return Native.Remove(self, "Object", nullObject, true);
		}

		public static void Aggregate_RemoveObjectAt(HandleRef self, int index)
		{
			LeaveAggregate(self, Native.Find(new HandleRef(null, Native.Item(self, "Object", index))));
			Native.RemoveAt(self, "Object", index);
		}

		/// <summary>
		/// Removes a camera; when it was the active one, the scene has none.
		/// </summary>
		public static bool Aggregate_RemoveCamera(HandleRef self, HandleRef camera)
		{
			LeaveAggregate(self, Native.Find(camera));
			return Native.Remove(self, "Camera", camera, true);
		}

		public static void Aggregate_RemoveCameraAt(HandleRef self, int index)
		{
			LeaveAggregate(self, Native.Find(new HandleRef(null, Native.Item(self, "Camera", index))));
			Native.RemoveAt(self, "Camera", index);
		}

		public static bool Aggregate_RemoveLight(HandleRef self, HandleRef light)
		{
			LeaveAggregate(self, Native.Find(light));
			return Native.Remove(self, "Light", light, true);
		}

		private static void LeaveAggregate(HandleRef self, NativeObject item)
		{
			lock(Native.Sync)
			{
				NativeObject aggregate = Native.Find(self);
				if(aggregate == null || item == null || item.Owner != aggregate)
					return;

				if(SceneGraph.Value<NativeObject>(aggregate, "ActiveCamera", null) == item)
					aggregate.Bag.Remove("ActiveCamera");

				NativeObject parent = SceneGraph.Parent(item);
				if(parent != null)
					Native.ListOf(parent, "Child").Remove(item);

				item.Bag.Remove("Parent");

				foreach(object child in Native.ListOf(item, "Child"))
				{
					NativeObject node = child as NativeObject;
					if(node != null)
						node.Bag.Remove("Parent");
				}

				Native.ListOf(item, "Child").Clear();
			}
		}
	}
}
