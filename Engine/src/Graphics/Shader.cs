using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Engine;
using Engine.Framework;
using Engine.Imaging;
using Engine.Math;

namespace Engine.Graphics
{
	/*\
	=================================================================================================

		Shader
	
	=================================================================================================
	\*/

	/// <summary>
	/// Shader resource that can be assigned to drawing operations.
	/// </summary>
	[TypeConverter(typeof(ShaderConverter))]
	[Editor("Gde.Editors.ShaderEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
	public class Shader : IDisposable
	{
		/// <summary>
		/// Cache of non-owning wrappers keyed by native pointer, so repeated lookups of the same
		/// engine object return the same managed instance. Owning wrappers are never stored here.
		/// </summary>
		static Dictionary<IntPtr, Shader> proxies;
		private HandleRef swigCPtr;
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal bool swigCMemOwn;

		/// <summary>
		/// Wraps an existing engine object.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal Shader(IntPtr cPtr, bool cMemoryOwn)
		{
			swigCMemOwn = cMemoryOwn;
			swigCPtr = new HandleRef(this, cPtr);
			// A non-owning wrapper has nothing to delete, so its finalizer is switched off from
			// the start.
			if (!swigCMemOwn)
				GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Forces the project configuration to be initialized.
		/// </summary>
		static Shader()
		{
			// Reading Project.Configuration forces the project configuration to be initialized
			// before the first Shader member runs.
			object configuration = Project.Configuration;
		}

		/// <summary>
		/// Creates a managed instance of Shader.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal static Shader GetProxy(IntPtr cPtr, bool cMemoryOwn)
		{
			if (cPtr == IntPtr.Zero)
				return null;
			// An owning wrapper is created fresh every time and kept out of the cache, so the
			// cache never hands out an instance that would delete the native object.
			if (cMemoryOwn)
				return new Shader(cPtr, true);
			if (proxies == null)
				proxies = new Dictionary<IntPtr, Shader>();
			Shader result;
			if (!proxies.TryGetValue(cPtr, out result))
			{
				result = new Shader(cPtr, false);
				// The cache is bounded by clearing it completely once it holds 1024 entries;
				// wrappers already handed out stay valid, but a later lookup builds a new one.
				if (proxies.Count >= 1024)
					proxies.Clear();
				proxies.Add(cPtr, result);
			}
			return result;
		}
		/// <summary>
		/// Invalidates any managed instances for the specified engine object.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal virtual void InvalidateProxy(IntPtr cPtr)
		{
			if (cPtr != IntPtr.Zero && proxies != null)
				proxies.Remove(cPtr);
		}

		/// <summary>
		/// Releases the engine object.
		/// </summary>
		public void Dispose()
		{
			// Ownership and the handle are read before Dispose(true), because that call clears
			// both and the choice below depends on their prior values.
			bool ownedMemory = swigCMemOwn;
			IntPtr handle = swigCPtr.Handle;
			Dispose(true);
			if (ownedMemory)
				GC.SuppressFinalize(this);
			else
				InvalidateProxy(handle);
		}
		/// <summary>
		/// Releases the engine object if it is owned by this instance.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (swigCPtr.Handle != IntPtr.Zero)
			{
				// The native object is deleted only when this instance owns it.
				// Clearing the flag stops a second deletion.
				if (swigCMemOwn)
				{
					Delete();
					swigCMemOwn = false;
				}
				// A zero handle marks the instance as disposed and turns later Dispose calls into
				// no-ops.
				swigCPtr = new HandleRef(null, IntPtr.Zero);
			}
		}
		/// <summary>
		/// Deletes the engine object.
		/// </summary>
		internal virtual void Delete()
		{
			Intermediary.delete_Shader(swigCPtr);
		}

		/// <summary>
		/// True if the Shader has been disposed.
		/// </summary>
		[Browsable(false)]
		[NonSerializable]
		public bool IsDisposed { get { return swigCPtr.Handle == IntPtr.Zero; } }

		/// <summary>
		/// Compares object references for unmanaged equivalence.
		/// </summary>
		public static bool operator ==(Shader lhs, Shader rhs)
		{
			if ((object)lhs == (object)rhs)
				return true;
			if ((object)lhs == null || (object)rhs == null)
				return false;
			// Equality is by native handle, so two wrappers of the same engine object compare
			// equal. Once disposed, every handle is zero, so any two disposed shaders also compare
			// equal.
			return lhs.swigCPtr.Handle == rhs.swigCPtr.Handle;
		}
		/// <summary>
		/// Compares object references for unmanaged equivalence.
		/// </summary>
		public static bool operator !=(Shader lhs, Shader rhs)
		{
			return !(lhs == rhs);
		}
		/// <summary>
		/// Compares object references for unmanaged equivalence.
		/// </summary>
		public override bool Equals(object other)
		{
			return (this == (other as Shader));
		}
		/// <summary>
		/// Calculates hash code for this instance.
		/// </summary>
		public override int GetHashCode()
		{
			// The hash uses the same handle as ==, so equal shaders hash alike.
			return swigCPtr.Handle.GetHashCode();
		}

		/// <summary>
		/// Called from GC.
		/// </summary>
		~Shader()
		{
			Dispose(false);
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		internal static HandleRef GetCPtr(Shader obj)
		{
			// A null shader maps to a zero handle, so the native side receives a null pointer.
			return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal void OwnCMemory()
		{
			if (!swigCMemOwn)
			{
				// The instance is removed from the cache before it becomes owning, so the cache
				// keeps holding only non-owning wrappers.
				InvalidateProxy(swigCPtr.Handle);
				swigCMemOwn = true;
				// This undoes the SuppressFinalize done for non-owning wrappers, so the GC deletes
				// the native object if Dispose is never called.
				GC.ReRegisterForFinalize(this);
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal void DisownCMemory()
		{
			if (swigCMemOwn)
			{
				swigCMemOwn = false;
				// Once the native side owns the object, the finalizer must not delete it.
				GC.SuppressFinalize(this);
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		internal static HandleRef GetCPtrAndDisownCMemory(Shader obj)
		{
			if (obj == null)
				return new HandleRef(null, IntPtr.Zero);
			if (!obj.swigCMemOwn)
				return obj.swigCPtr;
			// A shader already assigned to a scene or drawing layer keeps its current ownership.
			// Only an unowned shader that this wrapper owns hands ownership to the native side.
			if (obj.HasOwner)
				return obj.swigCPtr;
			obj.DisownCMemory();
			return obj.swigCPtr;
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal static HandleRef GetCPtrAndOwnCMemory(Shader obj, Scene owner)
		{
			if (obj == null)
				return new HandleRef(null, IntPtr.Zero);
			if (obj.swigCMemOwn)
				return obj.swigCPtr;
			// Ownership is taken back only when the given scene reports that it owns this shader;
			// otherwise the handle is passed through unchanged.
			if (!owner.IsOwnerOf(obj))
				return obj.swigCPtr;
			obj.OwnCMemory();
			return obj.swigCPtr;
		}

		/// <summary>
		/// Creates a shader from a string containing its name.
		/// </summary>
		public static implicit operator Shader(string s)
		{
			// A null or empty name gives null instead of a shader with an empty name.
			if (s == null || s.Length <= 0)
				return null;
			else
				return new Shader(s);
		}

		/// <summary>
		/// Returns the unique name of the shader.
		/// </summary>
		public override string ToString()
		{
			return GetName();
		}

		/// <summary>
		/// Unique name of the shader.
		/// </summary>
		public string Name { get { return GetName(); } }
		/// <summary>
		/// Preprocessor definitions.
		/// </summary>
		public string PreprocessorDefinitions { get { return GetPreprocessorDefinitions(); } }
		/// <summary>
		/// Shader code.
		/// </summary>
		[Browsable(false)]
		public string Code { get { return GetCode(); } }
		/// <summary>
		/// A value indicating whether the shader is assigned to a scene or to a drawing layer.
		/// </summary>
		[Browsable(false)]
		public bool HasOwner { get { return InternalHasOwner(); } }
		/// <summary>
		/// Bitmask by which rendered scene draws are matched.
		/// </summary>
		public int LayerMask { get { return GetLayerMask(); } set { SetLayerMask(value); } }
		/// <summary>
		/// Technique name to be used instead of the first supported technique.
		/// </summary>
		public string TechniqueName { get { return GetTechniqueName(); } set { SetTechniqueName(value); } }
		/// <summary>
		/// Sets the value of the specified 32-bit integer array parameter.
		/// </summary>
		public unsafe void SetParameterInt32Array(string name, int[] values)
		{
			// A null or empty array is sent as a zero pointer with count 0. Otherwise the array
			// stays pinned only for the native call, and the count is in elements: 3 ints give
			// count 3, not 12 bytes.
			if (values == null || values.Length == 0)
				SetParameterInt32Array(name, IntPtr.Zero, 0);
			else
				fixed (int* ptr = values)
					SetParameterInt32Array(name, (IntPtr)ptr, values.Length);
		}
		/// <summary>
		/// Sets the value of the specified 32-bit floating-point number array parameter.
		/// </summary>
		public unsafe void SetParameterSingleArray(string name, float[] values)
		{
			if (values == null || values.Length == 0)
				SetParameterSingleArray(name, IntPtr.Zero, 0);
			else
				fixed (float* ptr = values)
					SetParameterSingleArray(name, (IntPtr)ptr, values.Length);
		}
		/// <summary>
		/// Sets the value of the specified four-dimensional vector array parameter.
		/// </summary>
		public unsafe void SetParameterVector4Array(string name, Vector4[] vectors)
		{
			// The count is in vectors, not floats: 2 Vector4 values give count 2.
			if (vectors == null || vectors.Length == 0)
				SetParameterVector4Array(name, IntPtr.Zero, 0);
			else
				fixed (Vector4* ptr = vectors)
					SetParameterVector4Array(name, (IntPtr)ptr, vectors.Length);
		}
		/// <summary>
		/// Sets the value of the specified four-dimensional matrix array parameter.
		/// </summary>
		public unsafe void SetParameterMatrix4Array(string name, Matrix4[] matrices)
		{
			// The count is in matrices: 4 Matrix4 values give count 4.
			if (matrices == null || matrices.Length == 0)
				SetParameterMatrix4Array(name, IntPtr.Zero, 0);
			else
				fixed (Matrix4* ptr = matrices)
					SetParameterMatrix4Array(name, (IntPtr)ptr, matrices.Length);
		}
		/// <summary>
		/// Sets the value of the specified map parameter with ownership copying.
		/// </summary>
		public void SetParameterMap(string name, Map map)
		{
			// A map that already has an owner may not be given to a second shader. Reassigning the
			// map the parameter already holds is allowed.
			if (map != null && map.HasOwner && map != GetParameterMap(name))
				throw new InvalidOperationException();
			// This overload always passes takeOwnership as true.
			SetParameterMap_(name, map, true);
		}
		/// <summary>
		/// Sets the value of the specified map parameter optionally with ownership transfer.
		/// </summary>
		public void SetParameterMap(string name, Map map, bool takeOwnership)
		{
			// When takeOwnership is false the owner check is skipped, because the shader does not
			// take the map.
			if (takeOwnership && map != null && map.HasOwner && map != GetParameterMap(name))
				throw new InvalidOperationException();
			SetParameterMap_(name, map, takeOwnership);
		}
		/// <summary>
		/// Sets a parameter by the type of its value; the typed setters above do the work.
		/// </summary>
		public void SetParameter(string name, float value) { SetParameterSingle(name, value); }
		public void SetParameter(string name, Vector2 vector) { SetParameterVector2(name, vector); }
		public void SetParameter(string name, Vector4 vector) { SetParameterVector4(name, vector); }
		public void SetParameter(string name, Map map) { SetParameterMap(name, map); }
		public void SetParameter(string name, Map map, bool takeOwnership) { SetParameterMap(name, map, takeOwnership); }
		/// <summary>
		/// Sets a map parameter to the map of a texture file.
		/// </summary>
		public void SetMap(string name, string path) { SetParameterMap(name, path); }

		/// <summary>
		/// Compiler options specific to a particular platform and a graphics API. Defaults to "" (empty string).
		/// </summary>
		public static string CompilerOptions { get { return GetCompilerOptions(); } set { SetCompilerOptions(value); } }
		/// <summary>
		/// Include directories specific to a particular platform.
		/// </summary>
		public static string IncludeDirectories { get { return GetIncludeDirectories(); } set { SetIncludeDirectories(value); } }
		/// <summary>
		/// Symbols defined globally and duplicated to every shader code as preprocessor definitions.
		/// </summary>
		public static string GlobalPreprocessorDefinitions { get { return GetGlobalPreprocessorDefinitions(); } set { SetGlobalPreprocessorDefinitions(value); } }

		/// <summary>
		/// Creates a new shader.
		/// </summary>
		public Shader(string name, string preprocessorDefinitions, string code) : this(Intermediary.new_Shader__SWIG_0(name, preprocessorDefinitions, code), true)
		{
		}
		/// <summary>
		/// Creates a new shader.
		/// </summary>
		public Shader(string name, string preprocessorDefinitions) : this(Intermediary.new_Shader__SWIG_1(name, preprocessorDefinitions), true)
		{
		}
		/// <summary>
		/// Creates a new shader.
		/// </summary>
		public Shader(string name) : this(Intermediary.new_Shader__SWIG_2(name), true)
		{
		}
		/// <summary>
		/// Creates a new shader.
		/// </summary>
		public Shader() : this(Intermediary.new_Shader__SWIG_3(), true)
		{
		}
		
		/// <summary>
		/// Creates a shader with a copy of another shader.
		/// </summary>
		public Shader Clone()
		{
			IntPtr cPtr = Intermediary.Shader_Clone(swigCPtr);
			// Clone creates a new native copy that the returned wrapper owns, so it is created
			// outside the proxy cache.
			Shader ret = (cPtr == IntPtr.Zero) ? null : Shader.GetProxy(cPtr, true);
			return ret;
		}
		/// <summary>
		/// Unique name of the shader.
		/// </summary>
		private unsafe string GetName()
		{
			// The native result is read as a null-terminated 8-bit string and copied into a new
			// managed string.
			return new string((sbyte*)(void*)(global::System.IntPtr)Intermediary.Shader_GetName(swigCPtr));
		}
		/// <summary>
		/// Preprocessor definitions.
		/// </summary>
		private unsafe string GetPreprocessorDefinitions()
		{
			return new string((sbyte*)(void*)(global::System.IntPtr)Intermediary.Shader_GetPreprocessorDefinitions(swigCPtr));
		}
		/// <summary>
		/// Shader code.
		/// </summary>
		private unsafe string GetCode()
		{
			return new string((sbyte*)(void*)(global::System.IntPtr)Intermediary.Shader_GetCode(swigCPtr));
		}
		/// <summary>
		/// A value indicating whether the shader is assigned to a scene or to a drawing layer.
		/// </summary>
		private bool InternalHasOwner()
		{
			bool ret = Intermediary.Shader_InternalHasOwner(swigCPtr);
			return ret;
		}
		/// <summary>
		/// Bitmask by which rendered scene draws are matched.
		/// </summary>
		private int GetLayerMask()
		{
			int ret = Intermediary.Shader_GetLayerMask(swigCPtr);
			return ret;
		}
		/// <summary>
		/// Bitmask by which rendered scene draws are matched.
		/// </summary>
		private void SetLayerMask(int mask)
		{
			Intermediary.Shader_SetLayerMask(swigCPtr, mask);
		}
		/// <summary>
		/// Technique name to be used instead of the first supported technique.
		/// </summary>
		private unsafe string GetTechniqueName()
		{
			return new string((sbyte*)(void*)(global::System.IntPtr)Intermediary.Shader_GetTechniqueName(swigCPtr));
		}
		/// <summary>
		/// Technique name to be used instead of the first supported technique.
		/// </summary>
		private void SetTechniqueName(string technique)
		{
			Intermediary.Shader_SetTechniqueName(swigCPtr, technique);
		}
		/// <summary>
		/// Checks if the shader has the specified shader parameter.
		/// </summary>
		public bool HasParameter(string name)
		{
			bool ret = Intermediary.Shader_HasParameter(swigCPtr, name);
			return ret;
		}
		/// <summary>
		/// Returns type of the specified parameter.
		/// </summary>
		public ShaderParameterType GetParameterType(string name)
		{
			// The native integer is cast to ShaderParameterType as is, without range checking.
			return (ShaderParameterType)Intermediary.Shader_GetParameterType(swigCPtr, name);
		}
		/// <summary>
		/// Returns a value of the specified boolean parameter.
		/// </summary>
		public bool GetParameterBoolean(string name)
		{
			bool ret = Intermediary.Shader_GetParameterBoolean(swigCPtr, name);
			return ret;
		}
		/// <summary>
		/// Sets the value of the specified boolean parameter.
		/// </summary>
		public void SetParameterBoolean(string name, bool value)
		{
			Intermediary.Shader_SetParameterBoolean(swigCPtr, name, value);
		}
		/// <summary>
		/// Returns a value of the specified 32-bit integer parameter.
		/// </summary>
		public int GetParameterInt32(string name)
		{
			int ret = Intermediary.Shader_GetParameterInt32(swigCPtr, name);
			return ret;
		}
		/// <summary>
		/// Sets the value of the specified 32-bit integer parameter.
		/// </summary>
		public void SetParameterInt32(string name, int value)
		{
			Intermediary.Shader_SetParameterInt32(swigCPtr, name, value);
		}
		/// <summary>
		/// Sets the value of the specified 32-bit integer array parameter.
		/// </summary>
		private void SetParameterInt32Array(string name, IntPtr value, int count)
		{
			Intermediary.Shader_SetParameterInt32Array(swigCPtr, name, value, count);
		}
		/// <summary>
		/// Returns a value of the specified 32-bit floating-point number parameter.
		/// </summary>
		public float GetParameterSingle(string name)
		{
			float ret = Intermediary.Shader_GetParameterSingle(swigCPtr, name);
			return ret;
		}
		/// <summary>
		/// Sets the value of the specified 32-bit floating-point number parameter.
		/// </summary>
		public void SetParameterSingle(string name, float value)
		{
			Intermediary.Shader_SetParameterSingle(swigCPtr, name, value);
		}
		/// <summary>
		/// Sets the value of the specified 32-bit floating-point number array parameter.
		/// </summary>
		private void SetParameterSingleArray(string name, IntPtr value, int count)
		{
			Intermediary.Shader_SetParameterSingleArray(swigCPtr, name, value, count);
		}
		/// <summary>
		/// Returns a value of the specified four-dimensional vector parameter.
		/// </summary>
		public Vector4 GetParameterVector4(string name)
		{
			return Intermediary.Shader_GetParameterVector4(swigCPtr, name);
		}
		/// <summary>
		/// Sets the value of the specified four-dimensional vector parameter.
		/// </summary>
		public void SetParameterVector4(string name, Vector4 vector)
		{
			Intermediary.Shader_SetParameterVector4(swigCPtr, name, ref vector);
		}
		/// <summary>
		/// Sets the value of the specified three-dimensional vector parameter.
		/// </summary>
		public void SetParameterVector3(string name, Vector3 vector)
		{
			Intermediary.Shader_SetParameterVector3(swigCPtr, name, ref vector);
		}
		/// <summary>
		/// Sets the value of the specified two-dimensional vector parameter.
		/// </summary>
		public void SetParameterVector2(string name, Vector2 vector)
		{
			Intermediary.Shader_SetParameterVector2(swigCPtr, name, ref vector);
		}
		/// <summary>
		/// Sets the value of the specified four-dimensional color parameter.
		/// </summary>
		public void SetParameterColor4(string name, Color4 color)
		{
			Intermediary.Shader_SetParameterColor4(swigCPtr, name, ref color);
		}
		/// <summary>
		/// Sets the value of the specified three-dimensional color parameter.
		/// </summary>
		public void SetParameterColor3(string name, Color3 color)
		{
			Intermediary.Shader_SetParameterColor3(swigCPtr, name, ref color);
		}
		/// <summary>
		/// Sets the value of the specified four-dimensional vector array parameter.
		/// </summary>
		private void SetParameterVector4Array(string name, IntPtr vector, int count)
		{
			Intermediary.Shader_SetParameterVector4Array(swigCPtr, name, vector, count);
		}
		/// <summary>
		/// Returns a value of the specified four-dimensional matrix parameter.
		/// </summary>
		public Matrix4 GetParameterMatrix4(string name)
		{
			return Intermediary.Shader_GetParameterMatrix4(swigCPtr, name);
		}
		/// <summary>
		/// Sets the value of the specified four-dimensional matrix parameter.
		/// </summary>
		public void SetParameterMatrix4(string name, Matrix4 matrix)
		{
			Intermediary.Shader_SetParameterMatrix4(swigCPtr, name, ref matrix);
		}
		/// <summary>
		/// Sets the value of the specified three-dimensional matrix parameter.
		/// </summary>
		public void SetParameterMatrix3(string name, Matrix3 matrix)
		{
			Intermediary.Shader_SetParameterMatrix3(swigCPtr, name, ref matrix);
		}
		/// <summary>
		/// Sets the value of the specified three-dimensional affine transform parameter.
		/// </summary>
		public void SetParameterAffineTransform(string name, AffineTransform transformation)
		{
			Intermediary.Shader_SetParameterAffineTransform(swigCPtr, name, ref transformation);
		}
		/// <summary>
		/// Sets the value of the specified four-dimensional matrix array parameter.
		/// </summary>
		private void SetParameterMatrix4Array(string name, IntPtr matrix, int count)
		{
			Intermediary.Shader_SetParameterMatrix4Array(swigCPtr, name, matrix, count);
		}
		/// <summary>
		/// Returns a value of the specified map parameter.
		/// </summary>
		public Map GetParameterMap(string name)
		{
			IntPtr cPtr = Intermediary.Shader_GetParameterMap(swigCPtr, name);
			Map ret = null;
			if (cPtr != IntPtr.Zero)
			{
				// The native type id selects the most derived wrapper. An id other than 1 to 3
				// returns null even when the pointer is non-zero.
				switch (TypeId.GetMapTypeId(cPtr))
				{
				    // These wrappers are created as non-owning, so their finalizers never delete a
				    // map the shader holds.
				    case 1: ret = Engine.Graphics.Map.GetProxy(cPtr, false); break;
				    case 2: ret = Engine.Graphics.RenderBuffer.GetProxy(cPtr, false); break;
				    case 3: ret = Engine.Graphics.RenderTargetMap.GetProxy(cPtr, false); break;
				} // switch
			}
			return ret;
		}
		/// <summary>
		/// Sets the value of the specified map parameter with ownership copying.
		/// </summary>
		private void SetParameterMap_(string name, Map DISOWN)
		{
			Intermediary.Shader_SetParameterMap___SWIG_0(swigCPtr, name, Map.GetCPtrAndDisownCMemory(DISOWN));
		}
		/// <summary>
		/// Sets the value of the specified map parameter optionally with ownership transfer.
		/// </summary>
		private void SetParameterMap_(string name, Map DISOWNIF, bool takeOwnership)
		{
			Intermediary.Shader_SetParameterMap___SWIG_1(swigCPtr, name, Map.GetCPtrAndDisownCMemory(DISOWNIF, takeOwnership), takeOwnership);
		}
		/// <summary>
		/// Loads a texture and sets the value of the specified map parameter with ownership transfer.
		/// </summary>
		public void SetParameterMap(string name, string path)
		{
			Intermediary.Shader_SetParameterMap(swigCPtr, name, path);
		}
		/// <summary>
		/// Clears (removes) the specified parameter.
		/// </summary>
		public bool ClearParameter(string name)
		{
			bool ret = Intermediary.Shader_ClearParameter(swigCPtr, name);
			return ret;
		}
		/// <summary>
		/// Clears (removes) all parameters.
		/// </summary>
		public void ClearParameters()
		{
			Intermediary.Shader_ClearParameters(swigCPtr);
		}
		/// <summary>
		/// Checks whether the specified map is owned by the shader.
		/// </summary>
		internal bool IsOwnerOf(Map map)
		{
			// A null map is passed as a zero handle.
			bool ret = Intermediary.Shader_IsOwnerOf(swigCPtr, Map.GetCPtr(map));
			return ret;
		}
		/// <summary>
		/// Compiler options specific to a particular platform and a graphics API. Defaults to "" (empty string).
		/// </summary>
		private static unsafe string GetCompilerOptions()
		{
			return new string((sbyte*)(void*)(global::System.IntPtr)Intermediary.Shader_GetCompilerOptions());
		}
		/// <summary>
		/// Compiler options specific to a particular platform and a graphics API. Defaults to "" (empty string).
		/// </summary>
		private static void SetCompilerOptions(string compilerOptions)
		{
			Intermediary.Shader_SetCompilerOptions(compilerOptions);
		}
		/// <summary>
		/// Include directories specific to a particular platform.
		/// </summary>
		private static unsafe string GetIncludeDirectories()
		{
			return new string((sbyte*)(void*)(global::System.IntPtr)Intermediary.Shader_GetIncludeDirectories());
		}
		/// <summary>
		/// Include directories specific to a particular platform.
		/// </summary>
		private static void SetIncludeDirectories(string includeDirectories)
		{
			Intermediary.Shader_SetIncludeDirectories(includeDirectories);
		}
		/// <summary>
		/// Symbols defined globally and duplicated to every shader code as preprocessor definitions.
		/// </summary>
		private static unsafe string GetGlobalPreprocessorDefinitions()
		{
			return new string((sbyte*)(void*)(global::System.IntPtr)Intermediary.Shader_GetGlobalPreprocessorDefinitions());
		}
		/// <summary>
		/// Symbols defined globally and duplicated to every shader code as preprocessor definitions.
		/// </summary>
		private static void SetGlobalPreprocessorDefinitions(string preprocessorDefinitions)
		{
			Intermediary.Shader_SetGlobalPreprocessorDefinitions(preprocessorDefinitions);
		}
	}
}
