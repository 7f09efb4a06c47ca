// Stand-in for the native core library (core.dll): the Engine.Graphics functions that save and load
// the stand-in's own objects (Runtime/ObjectFile.cs) and import COLLADA models as scenes
// (Runtime/ColladaImporter.cs).
namespace Engine.Graphics
{
	using System;
	using System.IO;
	using System.Runtime.InteropServices;
	using Engine.CoreStandIn;

	internal static partial class Intermediary
	{
		private static readonly string[] nullObjectKinds_ = { "NullObject", "Aggregate", "Scene", "GeometricObject", "RiggedObject" };

		public static void SpatialObject_Save(HandleRef self, string path)
		{
			ObjectFile.Save(self, path);
		}

		public static void Geometry_Save(HandleRef self, string path)
		{
			ObjectFile.Save(self, path);
		}

		public static void FCurve_Save(HandleRef self, string path)
		{
			ObjectFile.Save(self, path);
		}

		public static IntPtr NullObject_Load(string path)
		{
			return ObjectFile.Load(path, nullObjectKinds_);
		}

		public static IntPtr Scene_Load(string path)
		{
			return ObjectFile.Load(path, "Scene");
		}

		public static IntPtr GeometricObject_Load(string path)
		{
			return ObjectFile.Load(path, "GeometricObject", "RiggedObject");
		}

		public static IntPtr Geometry_Load(string path)
		{
			return ObjectFile.Load(path, "Geometry", "LayeredGeometry");
		}

		public static IntPtr LayeredGeometry_Load(string path)
		{
			return ObjectFile.Load(path, "LayeredGeometry");
		}

		public static IntPtr FCurve_Load(string path)
		{
			return ObjectFile.Load(path, "FCurve");
		}

		/// <summary>
		/// A model file imported is the scene it holds.
		/// </summary>
		public static IntPtr NullObject_Import__SWIG_0(string path)
		{
			return ColladaImporter.Import(path);
		}

		public static IntPtr NullObject_Import__SWIG_1(string path, ref ImportOptions importOptions)
		{
			return ColladaImporter.Import(path);
		}

		public static IntPtr Scene_Import__SWIG_0(string path)
		{
			return ColladaImporter.Import(path);
		}

		public static IntPtr Scene_Import__SWIG_1(string path, ref ImportOptions importOptions)
		{
			return ColladaImporter.Import(path);
		}

		/// <summary>
		/// The first geometric object of a model file's scene, taken out of it; a model without
		/// one leaves a pending InvalidDataException.
		/// </summary>
		public static IntPtr GeometricObject_Import__SWIG_0(string path)
		{
			HandleRef scene = new HandleRef(null, ColladaImporter.Import(path));
			if(scene.Handle == IntPtr.Zero)
				return IntPtr.Zero;

			IntPtr result = IntPtr.Zero;
			for(int index = 0; index < Aggregate_GetObjectCount(scene) && result == IntPtr.Zero; ++index)
			{
				IntPtr item = Aggregate_GetObject(scene, index);
				if(Native.KindOf(item) == "GeometricObject")
					result = item;
			}

			if(result == IntPtr.Zero)
				PendingException.Set(new InvalidDataException(path + " holds no geometric object"));
			else
			{
				HandleRef geometricObject = new HandleRef(null, result);
				SpatialObject_Unparent(geometricObject);
				Aggregate_RemoveObject(scene, geometricObject);
			}

			Native.Delete(scene);
			return result;
		}

		public static IntPtr GeometricObject_Import__SWIG_1(string path, ref ImportOptions importOptions)
		{
			return GeometricObject_Import__SWIG_0(path);
		}
	}
}
