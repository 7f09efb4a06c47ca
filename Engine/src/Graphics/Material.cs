using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.Collections;
using Engine.Framework;

namespace Engine.Graphics
{
	/// <summary>
	/// Represents a material.
	/// </summary><remarks>
	/// <para>
	/// Some materials will only work with geometric objects having certain attributes. For example, let's pretend we
	/// have a material whose appearance is based only on its ambient lighting properties. If an attempt is made to
	/// use this material on a rigged object, which is a geometric object whose vertices are subject to skeletal
	/// animation, only the ambient lighting properties are used to shade the object. All dynamic lighting calculations
	/// are ignored. For another example, let's pretend we have a material whose appearance is based on its bump
	/// height and normal map textures using tangent space coordinates. If an attempt is made to use this material on
	/// a geometric object that is comprised of surfaces with tangent space coordinates, like a sphere for example,
	/// only the textures' color is used to shade the object. The bump and normal mapping are ignored. The properties
	/// of a material that can be engaged but are not because a geometric object that it is applied to lacks the correct
	/// type of information is not considered a required attribute of the material.
	/// </para></remarks>
	public class Material : IDisposable
	{
		#region Class MapCollection

		/// <summary>
		/// A live view over the native color map list. It stores only the owning material, and
		/// every member asks the native side again, so no count or item is held here. ItemTypes
		/// lists the wrapper types that the getters can return.
		/// </summary>
		[ItemTypes (typeof (Map), typeof (RenderBuffer), typeof (RenderTargetMap))]
		[Editor ("Gde.Editors.CollectionEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11",
			"System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		public sealed class MapCollection : IList<Map>, IList
		{
			private Material	owner_;

			internal MapCollection (Material owner)
			{
				owner_ = owner;
			}

			IEnumerator<Map> IEnumerable<Map>.GetEnumerator ()
			{
				// The count is read once when enumeration starts, so maps added or removed during
				// iteration do not move the loop bound.
				int count = owner_.GetColorMapCount();

				for (int i = 0; i < count; i++)
					yield return owner_.GetColorMap (i);
			}

			IEnumerator IEnumerable.GetEnumerator ()
			{
				return ((IEnumerable<Map>)this).GetEnumerator();
			}

			public IEnumerable<T> OfType<T> () where T : Map
			{
				int count = owner_.GetColorMapCount();

				for (int i = 0; i < count; i++)
				{
					Map item = owner_.GetColorMap (i);

					// GetColorMap returns null for a type id other than the three it knows, and
					// null never passes the is test. Such entries are skipped here but appear as
					// null in the plain enumerator.
					if (item is T)
						yield return (T)item;
				}
			}

			public bool IsEmpty
				{ get { return owner_.GetColorMapCount() == 0; } }

			public int Count
				{ get { return owner_.GetColorMapCount(); } }

			bool ICollection.IsSynchronized
				{ get { return false; } }

			object ICollection.SyncRoot
				{ get { return this; } }

			/// <summary>
			/// The size is not fixed, since Add, Insert and Remove change the native list.
			/// </summary>
			bool IList.IsFixedSize
				{ get { return false; } }

			public bool IsReadOnly
				{ get { return false; } }

			public Map FindByName (string name)
			{
				return owner_.FindColorMap (name);
			}

			int IList.Add (object obj)
			{
				Add ((Map)obj);

				// The appended map sits at the last position. For example, adding to a list of two
				// maps returns 2.
				return owner_.GetColorMapCount() - 1;
			}

			public void Add (Map item)
			{
				// Null is rejected, and so is a map that already has an owner. AddColorMap passes
				// the map through Map.GetCPtrAndDisownCMemory.
				if (item == null || item.HasOwner)
					throw new InvalidOperationException();

				owner_.AddColorMap (item);
			}

			public void AddRange (IEnumerable<Map> collection)
			{
				// Each item is checked on its own. If one is rejected, the maps before it stay
				// added.
				foreach (Map item in collection)
					Add (item);
			}

			void IList.Insert (int index, object obj)
			{
				// A non-Map argument fails the cast with InvalidCastException. Null passes the
				// cast and is then rejected by Insert.
				Insert (index, (Map)obj);
			}

			public void Insert (int index, Map item)
			{
				// index may equal the count, which inserts at the end. With 3 maps, 0 to 3 are
				// accepted and 4 throws.
				if (index < 0 || index > owner_.GetColorMapCount())
					throw new ArgumentOutOfRangeException ("index");

				if (item == null || item.HasOwner)
					throw new InvalidOperationException();

				owner_.InsertColorMap (index, item);
			}

			public void Clear ()
			{
				owner_.ClearColorMaps();
			}

			bool IList.Contains (object obj)
			{
				Map item = obj as Map;

				if (item == null)
					return false;

				return owner_.GetIndexOfColorMap (item) >= 0;
			}

			public bool Contains (Map item)
			{
				return owner_.GetIndexOfColorMap (item) >= 0;
			}

			public void CopyTo (Map[] array, int arrayIndex)
			{
				int count = owner_.GetColorMapCount();

				// The whole list must fit. With 3 maps and an array of length 5, arrayIndex 2 is
				// accepted and 3 throws.
				if (array.Rank != 1 || arrayIndex < 0 || arrayIndex + count > array.Length)
					throw new ArgumentOutOfRangeException ("arrayIndex");

				for (int i = 0; i < count; i++)
					array [arrayIndex + i] = owner_.GetColorMap (i);
			}

			void ICollection.CopyTo (Array array, int arrayIndex)
			{
				int count = owner_.GetColorMapCount();

				if (array.Rank != 1 || arrayIndex < 0 || arrayIndex + count > array.Length)
					throw new ArgumentOutOfRangeException ("arrayIndex");

				// SetValue throws if the array's element type cannot hold a Map.
				for (int i = 0; i < count; i++)
					array.SetValue (owner_.GetColorMap (i), arrayIndex + i);
			}

			void IList.Remove (object obj)
			{
				Map item = obj as Map;

				// Arguments that are not maps are ignored rather than rejected.
				if (item != null)
					Remove (item);
			}

			public bool Remove (Map item)
			{
				// The map goes through Map.GetCPtrAndOwnCMemory with this material as the owner
				// before the native removal runs. Any ownership change therefore happens whether
				// or not the removal succeeds.
				return owner_.RemoveColorMap (item);
			}

			public void RemoveAt (int index)
			{
				if (index < 0 || index >= owner_.GetColorMapCount())
					throw new ArgumentOutOfRangeException ("index");

				// Unlike Remove, no wrapper is given ownership of the removed map here.
				owner_.RemoveColorMapAt (index);
			}

			int IList.IndexOf (object obj)
			{
				Map item = obj as Map;

				if (item == null)
					return -1;

				return owner_.GetIndexOfColorMap (item);
			}

			public int IndexOf (Map item)
			{
				return owner_.GetIndexOfColorMap (item);
			}

			object IList.this[int index]
			{
				get
				{
					if (index < 0 || index >= owner_.GetColorMapCount())
						throw new ArgumentOutOfRangeException ("index");

					return owner_.GetColorMap (index);
				}
				set
				{
					if (index < 0 || index >= owner_.GetColorMapCount())
						throw new ArgumentOutOfRangeException ("index");

					// A value that is not a Map fails this cast with InvalidCastException before
					// the ownership checks.
					Map item = (Map)value;

					// The map already at this index may be assigned again even though it has an
					// owner. Any other value must be a non-null map with no owner.
					if (item != owner_.GetColorMap (index))
					{
						if (item == null || item.HasOwner)
							throw new InvalidOperationException();
					}

					owner_.SetColorMap (index, item);
				}
			}

			public Map this [int index]
			{
				get
				{
					if (index < 0 || index >= owner_.GetColorMapCount())
						throw new ArgumentOutOfRangeException ("index");

					return owner_.GetColorMap (index);
				}
				set
				{
					if (index < 0 || index >= owner_.GetColorMapCount())
						throw new ArgumentOutOfRangeException ("index");

					// Same rule as the untyped indexer: re-assigning the current map is allowed,
					// and anything else must be a non-null map without an owner.
					if (value != owner_.GetColorMap (index))
					{
						if (value == null || value.HasOwner)
							throw new InvalidOperationException();
					}

					owner_.SetColorMap (index, value);
				}
			}

			public Map[] ToArray()
			{
				int count = owner_.GetColorMapCount();
				// A snapshot: later changes to the material's maps do not affect the returned
				// array.
				Map[] list = new Map [count];

				for (int i = 0; i < count; i++)
					list [i] = owner_.GetColorMap (i);

				return list;
			}
		}

		#endregion
		#region Class Factory

		/// <summary>
		/// Cache of non-owning wrappers, keyed by native address. Entries are removed one at a time
		/// by InvalidateProxy and all at once when GetProxy reaches its limit.
		/// </summary>
		private static Dictionary<IntPtr, Material>	proxies;

		#endregion

		/// <summary>
		/// Initializes a new instance of the <see cref="Material"/> class, optionally using a provided
		/// unmanaged memory ownership setting.
		/// </summary>
		/// <param name="cPtr">
		/// An unmanaged memory pointer for an instance of the <see cref="Material"/> class.
		/// </param>
		/// <param name="cMemoryOwn">
		/// A value indicating that this instance allocated the unmanaged memory for <paramref name="cPtr"/> and will
		/// assume responsibility for freeing it.
		/// </param>
		[EditorBrowsable (EditorBrowsableState.Never)]
		internal Material (IntPtr cPtr, bool cMemoryOwn)
		{
			swigCMemOwn = cMemoryOwn;
			// HandleRef keeps this wrapper reachable for the length of each native call that
			// receives it, so the finalizer cannot run in the middle of such a call.
			swigCPtr = new HandleRef (this, cPtr);

			// A non-owning wrapper has nothing to free, so its finalizer is skipped. OwnCMemory
			// re-registers it if ownership is taken later.
			if (!swigCMemOwn)
				GC.SuppressFinalize (this);
		}

		/// <summary>
		/// Retrieves the unmanaged memory pointer for the specified <see cref="Material"/> object.
		/// </summary>
		/// <param name="obj">
		/// A <see cref="Material"/> object a pointer is to be retrieved for, or a null reference.
		/// </param>
		/// <returns>
		/// If <paramref name="obj"/> is an instance of the <see cref="Material"/> class,
		/// the unmanaged memory pointer of the instance; otherwise a pointer equal to <see cref="IntPtr.Zero"/>.
		/// </returns>
		/// <seealso cref="Material.Equals(Object)"/>
		/// <seealso cref="Material.GetHashCode()"/>
		[EditorBrowsable (EditorBrowsableState.Never)]
		internal static HandleRef GetCPtr (Material obj)
		{
			// Null maps to a zero handle, so the native side receives a null pointer instead of a
			// managed exception being thrown here.
			return (obj != null) ? obj.swigCPtr : new HandleRef (null, IntPtr.Zero);
		}

		/// <summary>
		/// Causes the instance to own its unmanaged memory freeing it when the instance is disposed
		/// or garbage collected.
		/// </summary>
		[EditorBrowsable (EditorBrowsableState.Never)]
		internal void OwnCMemory()
		{
			if (!swigCMemOwn)
			{
				// Leave the proxy cache before taking ownership. The cache is meant to hold only
				// wrappers without ownership, and GetProxy would otherwise keep returning this
				// instance as a shared view of the address.
				InvalidateProxy (swigCPtr.Handle);
				swigCMemOwn = true;

				// The constructor or DisownCMemory suppressed finalization, so it must be
				// re-enabled for the native object to be freed when Dispose is never called.
				GC.ReRegisterForFinalize (this);
			}
		}

		/// <summary>
		/// Causes the instance to disown its unmanaged memory preventing it from being freed when the
		/// instance is disposed or garbage collected.
		/// </summary>
		[EditorBrowsable (EditorBrowsableState.Never)]
		internal void DisownCMemory()
		{
			if (swigCMemOwn)
			{
				swigCMemOwn = false;
				// With ownership gone, the finalizer has nothing to free. The instance is not put
				// back into the proxy cache.
				GC.SuppressFinalize (this);
			}
		}

		/// <summary>
		/// Releases this instance's unmanaged memory if it owns its own memory.
		/// </summary><remarks>
		/// <para>
		/// This method can be called to attempt to release an object's unmanaged memory immediately, but if the
		/// object is not owned by the instance, the memory will remain allocated until the native library releases
		/// it or it is deleted, either by the native library or the operating system itself.
		/// </para>
		/// </remarks>
		public void Dispose()
		{
			// Both values must be read before Dispose(true), which clears the ownership flag and
			// zeroes the handle.
			bool owned = swigCMemOwn;
			IntPtr ptr = swigCPtr.Handle;

			Dispose (true);

			// An owning wrapper is never left in the cache, so only its finalization needs
			// cancelling. A non-owning one may still be cached under its old address, and that
			// entry is removed so GetProxy cannot return this disposed instance.
			if (owned)
				GC.SuppressFinalize (this);
			else
				InvalidateProxy (ptr);
		}

		/// <summary>
		/// Releases the unmanaged memory owned by the instance.
		/// </summary>
		/// <param name="disposing">
		/// <see langword="true"/> if the instance is disposing; <see langword="false"/> if it is finalizing.
		/// </param>
		protected virtual void Dispose (bool disposing)
		{
			// A zero handle means the instance is already disposed, so repeated calls, and a
			// finalizer run after Dispose, do nothing.
			if (swigCPtr.Handle != IntPtr.Zero)
			{
				// On both the dispose and finalizer paths, the native object is deleted only
				// while this wrapper owns it. The flag is cleared right after, so the delete
				// cannot run twice.
				if (swigCMemOwn)
				{
					Delete();
					swigCMemOwn = false;
				}

				// Only the zeroed handle remains afterwards, and IsDisposed, the equality
				// operators and GetHashCode all see it. The old address is not kept.
				swigCPtr = new HandleRef (null, IntPtr.Zero);
			}
		}

		/// <summary>
		/// Gets a value indicating whether the object has been disposed.
		/// </summary>
		/// <value>
		/// <see langword="true"/> if the object has been disposed and the unmanaged memory that it
		/// owned has been released; otherwise <see langword="false"/>.
		/// </value>
		[NonSerializable]
		[Browsable (false)]
		public bool IsDisposed
		{
			// Also true for a disposed wrapper that never owned its memory, since only the handle
			// is checked.
			get { return swigCPtr.Handle == IntPtr.Zero; }
		}

		/// <summary>
		/// Determines whether the specified <see cref="Material"/> objects have the same value.
		/// </summary>
		/// <param name="lhs">
		/// The left-hand <see cref="Material"/> object, or a null reference.
		/// </param>
		/// <param name="rhs">
		/// The right-hand <see cref="Material"/> object, or a null reference.
		/// </param>
		/// <returns>
		/// <see langword="true"/> if <paramref name="lhs"/> is equal to <paramref name="rhs"/>; otherwise
		/// <see langword="false"/>.
		/// </returns>
		/// <seealso cref="Material.Equals(Object)"/>
		public static bool operator == (Material lhs, Material rhs)
		{
			// Casting to object compares references and avoids recursing into this operator. The
			// same reference, including two nulls, is equal.
			if ((object)lhs == rhs)
				return true;

			if ((object)lhs == null || (object)rhs == null)
				return false;

			// Distinct wrappers are equal when they wrap the same native address, as happens after
			// the proxy cache is cleared and rebuilt. Two disposed wrappers both hold a zero
			// handle, so they compare equal.
			return lhs.swigCPtr.Handle == rhs.swigCPtr.Handle;
		}

		/// <summary>
		/// Determines whether the specified <see cref="Material"/> objects have different values.
		/// </summary>
		/// <param name="lhs">
		/// The left-hand <see cref="Material"/> object, or a null reference.
		/// </param>
		/// <param name="rhs">
		/// The right-hand <see cref="Material"/> object, or a null reference.
		/// </param>
		/// <returns>
		/// <see langword="true"/> if <paramref name="lhs"/> is not equal to <paramref name="rhs"/>; otherwise
		/// <see langword="false"/>.
		/// </returns>
		/// <seealso cref="Material.Equals(Object)"/>
		public static bool operator != (Material lhs, Material rhs)
		{
			return !(lhs == rhs);
		}

		/// <summary>
		/// Determines whether the specified <see cref="Object"/> holds the same value as the instance.
		/// </summary>
		/// <param name="other">
		/// A <see cref="Material"/> object, or a null reference.
		/// </param>
		/// <returns>
		/// <see langword="true"/> if <paramref name="other"/> is an instance of the <see cref="Material"/>
		/// class that has the same value as the instance; otherwise <see langword="false"/>.
		/// </returns>
		public override bool Equals (object other)
		{
			// as yields null for anything that is not a Material, and this is never null, so such
			// objects compare unequal.
			return this == other as Material;
		}

		/// <summary>
		/// Returns a hash code for the <see cref="Material"/> instance.
		/// </summary>
		/// <returns>
		/// A hash code for the <see cref="Material"/> instance, suitable for use in hashing algorithms and
		/// data structures such as a hash table.
		/// </returns>
		public override int GetHashCode()
		{
			// The native address is hashed so that the hash agrees with ==. Dispose zeroes the
			// handle, which changes the hash. A material used as a dictionary key must therefore
			// not be disposed while it is stored.
			return swigCPtr.Handle.GetHashCode();
		}

		/// <summary>
		/// Initializes and returns a proxy for a <see cref="Material"/> object in unmanaged memory.
		/// </summary>
		/// <param name="cPtr">
		/// An unmanaged memory pointer to a <see cref="Material"/> object.
		/// </param>
		/// <param name="cMemoryOwn">
		/// A value indicating that this instance allocated the unmanaged memory for <paramref name="cPtr"/> and will
		/// assume responsibility for freeing it.
		/// </param>
		/// <returns>
		/// A <see cref="Material"/> object that references the object in unmanaged memory;
		/// or a null reference if <paramref name="cPtr"/> is <see cref="IntPtr.Zero"/>.
		/// </returns>
		[EditorBrowsable (EditorBrowsableState.Never)]
		internal static Material GetProxy (IntPtr cPtr, bool cMemoryOwn)
		{
			// A zero pointer means there is no native material, so no wrapper is made or cached.
			if (cPtr == IntPtr.Zero)
				return null;

			// Owning wrappers are never cached. Each gets its own instance, so the cache only ever
			// holds wrappers created without ownership.
			if (cMemoryOwn)
				return new Material (cPtr, true);

			// Created on the first non-owning lookup and shared by every Material in the process.
			if (proxies == null)
				proxies = new Dictionary<IntPtr, Material>();

			Material obj;

			// A hit returns the same wrapper for the same native address, so repeated getters hand
			// back one instance for as long as it stays cached.
			if (!proxies.TryGetValue (cPtr, out obj))
			{
				obj = new Material (cPtr, false);

				// The cache is bounded by dropping every entry once it holds 1024. For example,
				// with 1024 addresses cached, a miss on a 1025th clears them all and the count
				// becomes 1. A later lookup of a dropped address builds a new wrapper. Comparisons
				// are unaffected because == and GetHashCode go by the native handle, not by
				// instance.
				if (proxies.Count >= 1024)
					proxies.Clear();

				proxies.Add (cPtr, obj);
			}

			return obj;
		}

		/// <summary>
		/// Invalidates the proxy for a <see cref="Material"/> object in unmanaged memory.
		/// </summary>
		/// <param name="cPtr">
		/// An unmanaged memory pointer to a <see cref="Material"/> object.
		/// </param>
		/// <seealso cref="Material.GetProxy"/>
		[EditorBrowsable (EditorBrowsableState.Never)]
		internal virtual void InvalidateProxy (IntPtr cPtr)
		{
			// Zero addresses are never cached, and the cache may not exist yet, so both cases are
			// skipped.
			if (cPtr != IntPtr.Zero && proxies != null)
				proxies.Remove (cPtr);
		}

		/// <summary>
		/// Releases the instance's unmanaged memory is it owns its own memory.
		/// </summary>
		~Material()
		{
			// Finalization stays registered only for owning instances, and Dispose(false) frees
			// memory only while ownership is still held.
			Dispose (false);
		}

		/// <summary>
		/// Releases the instance's unmanaged memory.
		/// </summary>
		/// <seealso cref="Material.Dispose(Boolean)"/>
		internal virtual void Delete()
		{
			Intermediary.delete_Material (swigCPtr);
		}

		/// <summary>
		/// Retrieves the unmanaged memory pointer for the specified <see cref="Material"/> object
		/// and disowns the object from its own memory.
		/// </summary>
		/// <param name="obj">
		/// A <see cref="Material"/> object a pointer is to be retrieved for, or a null reference.
		/// </param>
		/// <returns>
		/// If <paramref name="obj"/> is an instance of the <see cref="Material"/> class,
		/// the unmanaged memory pointer of the instance; otherwise a pointer equal to <see cref="IntPtr.Zero"/>.
		/// </returns>
		/// <seealso cref="Material.DisownCMemory"/>
		/// <seealso cref="Material.Equals(Object)"/>
		/// <seealso cref="Material.GetHashCode()"/>
		[EditorBrowsable (EditorBrowsableState.Never)]
		internal static HandleRef GetCPtrAndDisownCMemory (Material obj)
		{
			if (obj == null)
				return new HandleRef (null, IntPtr.Zero);

			// A wrapper that does not own its memory has nothing to give up, so its pointer is
			// passed unchanged.
			if (!obj.swigCMemOwn)
				return obj.swigCPtr;

			// If the native object already has an owner, the ownership flag is left as it is and
			// only the pointer is handed over.
			if (obj.HasOwner)
				return obj.swigCPtr;

			// Ownership passes to the native side. From here this wrapper's finalizer no longer
			// frees the object.
			obj.DisownCMemory();
			return obj.swigCPtr;
		}

		/// <summary>
		/// Retrieves the unmanaged memory pointer for the specified <see cref="Material"/> object only if its
		/// owner is the specified <see cref="GeometricObject"/> object and then owns the object with its own memory.
		/// </summary>
		/// <param name="obj">
		/// A <see cref="Material"/> object a pointer is to be retrieved for, or a null reference.
		/// </param>
		/// <param name="owner">
		/// A potential <see cref="Material"/> object's owner.
		/// </param>
		/// <returns>
		/// If <paramref name="obj"/> is an instance of the <see cref="Material"/> class that has already
		/// been owned with its own memory or whose owner is <paramref name="owner"/>,
		/// the unmanaged memory pointer of the instance; otherwise a pointer equal to <see cref="IntPtr.Zero"/>.
		/// </returns>
		/// <seealso cref="Material.OwnCMemory"/>
		/// <seealso cref="Material.Equals(Object)"/>
		/// <seealso cref="Material.GetHashCode()"/>
		[EditorBrowsable (EditorBrowsableState.Never)]
		internal static HandleRef GetCPtrAndOwnCMemory (Material obj, GeometricObject owner)
		{
			if (obj == null)
				return new HandleRef (null, IntPtr.Zero);

			// A wrapper that already owns its memory needs no change.
			if (obj.swigCMemOwn)
				return obj.swigCPtr;

			// Ownership is taken only when the native owner is exactly the given object. For any
			// other owner the pointer is still returned, but the wrapper stays non-owning. A null
			// owner is compared as a zero handle.
			if (Intermediary.Material_GetOwner (obj.swigCPtr) != GeometricObject.GetCPtr (owner).Handle)
				return obj.swigCPtr;

			// From here this wrapper frees the native object on finalization, and it has been
			// dropped from the proxy cache.
			obj.OwnCMemory();
			return obj.swigCPtr;
		}

		/// <summary>
		/// Gets or sets the material's name.
		/// </summary>
		/// <value>
		/// The material's name.
		/// </value>
		/// <seealso cref="Engine.Graphics.Material.Material(String)"/>
		public string Name
		{
			get { return GetName(); }
			set { SetName (value); }
		}

		/// <summary>
		/// Gets a value indicating whether the material is owned by a geometric object.
		/// </summary>
		/// <value>
		/// <see langword="true"/> if the material is owned by <see cref="Engine.Graphics.Material.Owner"/>; otherwise
		/// <see langword="false"/>.
		/// </value>
		[Browsable (false)]
		public bool HasOwner
		{
			get { return InternalHasOwner(); }
		}

		/// <summary>
		/// Gets the material's owner.
		/// </summary>
		/// <value>
		/// The material's owner, or no value if the material is not owned.
		/// </value>
		[Browsable (false)]
		public GeometricObject Owner
		{
			get { return GetOwner(); }
		}

		/// <summary>
		/// Gets or sets the color that is emitted from the material.
		/// </summary>
		/// <value>
		/// The emissive color of the material. The default value is <see cref="Color3.Black"/>.
		/// </value>
		/// <seealso cref="Engine.Graphics.Material.EmissiveMap"/>
		public Engine.Imaging.Color3 EmissiveColor
		{
			get { return GetEmissiveColor(); }
			set { SetEmissiveColor (value); }
		}

		/// <summary>
		/// Gets or sets the color tint that is added to the material's color as a scene's unlit ambient light
		/// is applied to the material.
		/// </summary>
		/// <value>
		/// The ambient color of the material. The default value is <see cref="Color3.White"/>.
		/// </value>
		/// <seealso cref="Engine.Graphics.Material.LockAmbientToDiffuse"/>
		public Engine.Imaging.Color3 AmbientColor
		{
			get { return GetAmbientColor(); }
			set { SetAmbientColor (value); }
		}

		/// <summary>
		/// Gets or sets the dominant color of the material.
		/// </summary>
		/// <value>
		/// The diffuse color of the material. The default value is <see cref="Color3.White"/>.
		/// </value>
		public Engine.Imaging.Color3 DiffuseColor
		{
			get { return GetDiffuseColor(); }
			set { SetDiffuseColor (value); }
		}

		/// <summary>
		/// Gets or sets the centerpoint color of the highlight that is created on the surface of the material as
		/// light ambiently hits it from the direction of the viewer.
		/// </summary>
		/// <value>
		/// The specular color of the material. The default value is <see cref="Color3.Black"/>.
		/// </value>
		/// <seealso cref="Engine.Graphics.Material.Shininess"/>
		public Engine.Imaging.Color3 SpecularColor
		{
			get { return GetSpecularColor(); }
			set { SetSpecularColor (value); }
		}

		/// <summary>
		/// Gets or sets the exponent value that controls the radius of the highlight that is created on the surface
		/// of the material as light ambiently hits it from the direction of the viewer.
		/// </summary>
		/// <value>
		/// The specular exponent of the material. The value ranges from 1 to 128.
		/// The default value is 1.
		/// </value>
		/// <seealso cref="Engine.Graphics.Material.SpecularColor"/>
		[ValueRange (1.0f, 128.0f)]
		[Editor ("Gde.Editors.NumberEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11",
			"System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		public float Shininess
		{
			get { return GetShininess(); }
			set { SetShininess (value); }
		}

		/// <summary>
		/// Gets or sets the level of opacity of the material.
		/// </summary>
		/// <value>
		/// The opacity of the material. The value ranges from 0.0 to 1.0.
		/// The default value is 1.0.
		/// </value>
		[TypeConverter (typeof (PercentageConverter))]
		[Percentage]
		[Editor ("Gde.Editors.NumberEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11",
			"System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		public float Opacity
		{
			get { return GetOpacity(); }
			set { SetOpacity (value); }
		}

		/// <summary>
		/// Gets or sets the level of reflectivity of the material.
		/// </summary>
		/// <value>
		/// The reflectivity of the material. The value ranges from 0.0 to 1.0.
		/// The default value is 0.0.
		/// </value>
		[TypeConverter (typeof (PercentageConverter))]
		[Percentage]
		[Editor ("Gde.Editors.NumberEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11",
			"System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		public float Reflectivity
		{
			get { return GetReflectivity(); }
			set { SetReflectivity (value); }
		}

		/// <summary>
		/// Gets or sets the refraction coefficient of the material.
		/// </summary>
		/// <value>
		/// The refractive index of the material. The value ranges from 1.0 to 4.0.
		/// The default value is 1.0.
		/// </value>
		[ValueRange (1.0f, 4.0f)]
		[Editor ("Gde.Editors.NumberEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11",
			"System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		public float RefractiveIndex
		{
			get { return GetRefractiveIndex(); }
			set { SetRefractiveIndex (value); }
		}

		/// <summary>
		/// Gets the material's fresnel bias coefficient.
		/// </summary>
		/// <value>
		/// The fresnel bias coefficient of the material.
		/// </value>
		[Browsable (false)]
		public float FresnelBias
		{
			get { return GetFresnelBias(); }
		}

		/// <summary>
		/// Gets or sets the material's fresnel power coefficient.
		/// </summary>
		/// <value>
		/// The fresnel power coefficient of the material. The default value is 2.0.
		/// </value>
		public float FresnelPower
		{
			get { return GetFresnelPower(); }
			set { SetFresnelPower (value); }
		}

		/// <summary>
		/// Gets or sets the height of caverns and peaks of the material for use with a bump map.
		/// </summary>
		/// <value>
		/// The bump height of the material. The default value is 0.075f.
		/// </value>
		[TypeConverter (typeof (PercentageConverter))]
		[Percentage]
		[Editor ("Gde.Editors.NumberEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11",
			"System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		public float BumpHeight
		{
			get { return GetBumpHeight(); }
			set { SetBumpHeight (value); }
		}

		/// <summary>
		/// Gets or sets a value indicating whether the material is double sided.
		/// </summary>
		/// <value>
		/// <see langword="true"/> if the material is visible from both sides of an application of the material;
		/// otherwise <see langword="false"/>.
		/// The default value is <see langword="true"/>.
		/// </value>
		[Editor ("Gde.Editors.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11",
			"System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		public bool DoubleSided
		{
			get { return IsDoubleSided(); }
			set { SetDoubleSided (value); }
		}

		/// <summary>
		/// Gets or sets the property that determines whether the material's ambient color is locked to its diffuse
		/// color.
		/// </summary>
		/// <value>
		/// <see langword="true"/> if <see cref="Engine.Graphics.Material.AmbientColor"/> is locked to the
		/// value of <see cref="Engine.Graphics.Material.DiffuseColor"/>; otherwise <see langword="false"/>.
		/// The default value is <see langword="true"/>.
		/// </value>
		/// <seealso cref="Engine.Graphics.Material.AmbientColor"/>
		[Editor ("Gde.Editors.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11",
				"System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		public bool LockAmbientToDiffuse
		{
			get { return GetLockAmbientToDiffuse(); }
			set { SetLockAmbientToDiffuse (value); }
		}

		/// <summary>
		/// Gets or sets a value indicating how the vertex colors are used when the material is applied to a vertex.
		/// </summary>
		/// <value>
		/// A <see cref="Engine.Graphics.VertexColor"/> value indicating how the vertex colors are used when the
		/// material is applied to a vertex. The default value is <see cref="Engine.Graphics.VertexColor.Modulate"/>.
		/// </value>
		public VertexColor VertexColor
		{
			get { return GetVertexColor(); }
			set { SetVertexColor (value); }
		}

		/// <summary>
		/// Gets or sets a value indicating how the material is blended with an environment when applied.
		/// </summary>
		/// <value>
		/// A <see cref="Engine.Imaging.BlendMode"/> value indicating how the material is blended
		/// with an environment when applied. The default value is
		/// <see cref="Engine.Imaging.BlendMode.AlphaTransparency"/>.
		/// </value>
		public Engine.Imaging.BlendMode BlendMode
		{
			get { return GetBlendMode(); }
			set { SetBlendMode (value); }
		}

		/// <summary>
		/// Gets or sets a value indicating the minimum alpha channel value in order to be rendered.
		/// </summary>
		/// <value>
		/// The alpha threshold value of the material. The value ranges from 0.0 to 1.0.
		/// The default value is 0.0.
		/// </value>
		[TypeConverter (typeof (PercentageConverter))]
		[Percentage]
		[Editor ("Gde.Editors.NumberEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11",
			"System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		public float AlphaThreshold
		{
			get { return GetAlphaThreshold(); }
			set { SetAlphaThreshold (value); }
		}

		/// <summary>
		/// Gets or sets whether alpha to coverage is enabled.
		/// </summary>
		/// <value>
		/// <see langword="true"/> if alpha to coverage is enabled; otherwise <see langword="false"/>
		/// The default value is <see langword="false"/>.
		/// </value>
		/// <remarks>
		/// <para>
		/// Alpha to coverage draws the primitive with an antialiasing operation that is based on the alpha component
		/// of the calculated diffuse material color value and the number of multisample buffers that are available.
		/// Antialiasing is achieved by modifying the alpha value for the pixel by multiplying it by the
		/// antialias-coverage value. This approximates an accurate calculation of how much the pixel is covered by
		/// the antialiased fragment.
		/// </para><para>
		/// Using circular points or lines without multisampling provides average quality antialiasing on primitives
		/// without artifacts caused by the order of rendering. Use of multisampling is recommended for optimal
		/// rendering of antialiased primitives. This mode is ideal for single pass, order independent transparency
		/// of alpha to coverage.
		/// </para></remarks>
		/// <seealso cref="Engine.Graphics.Material.AlphaThreshold"/>
		[Editor ("Gde.Editors.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11",
			"System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		public bool AlphaToCoverage
		{
			get { return GetAlphaToCoverage(); }
			set { SetAlphaToCoverage (value); }
		}

		/// <summary>
		/// Gets or sets the map that modifies the material emits instead of an emissive color.
		/// </summary>
		/// <value>
		/// A <see cref="Map"/> or <see cref="RenderBuffer"/> object that modifies the material's emissive color.
		/// </value>
		/// <seealso cref="Engine.Graphics.Material.EmissiveColor"/>
		public Map EmissiveMap
		{
			get { return GetEmissiveMap(); }
			set
			{
				// The map already assigned may be set again even though it has an owner. Any other
				// map with an owner is rejected. Null passes the check and is handed to the native
				// setter. The other map properties below follow the same rule.
				if (value != null && value.HasOwner && value != GetEmissiveMap())
					throw new InvalidOperationException();

				SetEmissiveMap (value);
			}
		}

		/// <summary>
		/// Gets or sets the map that modifies the material's color instead of its diffuse color.
		/// </summary>
		/// <value>
		/// A <see cref="Map"/> or <see cref="RenderBuffer"/> object that modifies the material's color.
		/// </value>
		/// <seealso cref="Engine.Graphics.Material.DiffuseColor"/>
		/// <seealso cref="Engine.Graphics.Material.ColorMaps"/>
		public Map ColorMap
		{
			get { return GetColorMap(); }
			set
			{
				if (value != null && value.HasOwner && value != GetColorMap())
					throw new InvalidOperationException();

				SetColorMap (value);
			}
		}

		/// <summary>
		/// Gets a collection of maps that the material applies successively to itself.
		/// </summary>
		/// <value>
		/// A collection of <see cref="Map"/> or <see cref="RenderBuffer"/> objects that the material applies
		/// successively.
		/// </value>
		/// <remarks>
		/// <para>
		/// Each color map further defines a prior calculated color modification. The first map added to the collection
		/// defines the material's color. The next map added modifies that color. All subsequent maps modify the prior
		/// color value. The resulting color is used in all material calculations instead of its diffuse color. Colors
		/// are modified as defined by the <see cref="Engine.Imaging.BlendMode"/> of each map
		/// (see <see cref="Engine.Graphics.Map.BlendMode"/>).
		/// </para>
		/// </remarks>
		/// <seealso cref="Engine.Graphics.Material.ColorMap"/>
		/// <seealso cref="Engine.Graphics.Map.BlendMode"/>
		public MapCollection ColorMaps
		{
			get
			{
				// Created on first access and then reused. It holds no items of its own, so one
				// instance per material is enough.
				if (colorMaps_ == null)
					colorMaps_ = new MapCollection (this);

				return colorMaps_;
			}
		}

		/// <summary>
		/// Gets or sets the map that modifies the material's specular color instead of its specular color.
		/// </summary>
		/// <value>
		/// A <see cref="Map"/> or <see cref="RenderBuffer"/> object that modifes the material's specular color.
		/// </value>
		/// <seealso cref="Engine.Graphics.Material.SpecularColor"/>
		public Map SpecularMap
		{
			get { return GetSpecularMap(); }
			set
			{
				if (value != null && value.HasOwner && value != GetSpecularMap())
					throw new InvalidOperationException();

				SetSpecularMap (value);
			}
		}

		/// <summary>
		/// Gets or sets the map that modifies the material's reflection instead of its reflectivity.
		/// </summary>
		/// <value>
		/// A <see cref="Map"/> or <see cref="RenderBuffer"/> object that modifes the material's reflective color.
		/// </value>
		/// <remarks><para>
		/// This map, if it defines a cube map, causes an application to be wrapped around an opaque object with
		/// mirror-like properties.
		/// </para></remarks>
		/// <seealso cref="Engine.Graphics.Material.Reflectivity"/>
		public Map ReflectionMap
		{
			get { return GetReflectionMap(); }
			set
			{
				if (value != null && value.HasOwner && value != GetReflectionMap())
					throw new InvalidOperationException();

				SetReflectionMap (value);
			}
		}

		/// <summary>
		/// Gets or sets the normal map that conveys normal data for each texel of its application to the material.
		/// </summary>
		/// <value>
		/// A <see cref="Map"/> or <see cref="RenderBuffer"/> object that defines the material's normal vectors.
		/// </value>
		public Map NormalMap
		{
			get { return GetNormalMap(); }
			set
			{
				if (value != null && value.HasOwner && value != GetNormalMap())
					throw new InvalidOperationException();

				SetNormalMap (value);
			}
		}

		/// <summary>
		/// Gets or sets the shader used to programtically customize the appearance of geometric objects
		/// as they are render.
		/// </summary>
		/// <value>
		/// A <see cref="Shader"/> used to programtically customize the appearance of geometric objects
		/// as they are render.
		/// </value>
		/// <seealso cref="Engine.Graphics.Shader"/>
		public Shader Shader
		{
			get { return GetShader(); }
			set
			{
				// Same rule as the map properties, applied to the shader's owner.
				if (value != null && value.HasOwner && value != GetShader())
					throw new InvalidOperationException();

				SetShader (value);
			}
		}

		/// <summary>
		/// Gets or sets the layer mask to which all newly constructed materials having
		/// <see cref="Engine.Graphics.VertexColor.None"/> as their vertex color mode, default colors,
		/// and alpha threshold and coverage disabled are assigned.
		/// </summary>
		/// <value>
		/// A bit-mask with one bit set to assign the newly constructured material to a specific layer.
		/// The default value is 1 which sets the material to the group's default layer.
		/// The most significant bit of a material aligns to the Render queue, the remaining bits align
		/// to Render queue groups.
		/// </value>
		/// <seealso cref="Engine.Graphics.Material.DefaultTransparentLayerMask"/>
		/// <seealso cref="Engine.Graphics.Material.DefaultFXLayerMask"/>
		public static int DefaultOpaqueLayerMask
		{
			// A static native setting shared by all materials. No managed copy is kept; every get
			// and set goes to the native side.
			get { return GetDefaultOpaqueLayerMask(); }
			set { SetDefaultOpaqueLayerMask (value); }
		}

		/// <summary>
		/// Gets or sets the layer mask to which all newly constructed transparent materials are assigned.
		/// </summary>
		/// <value>
		/// A bit-mask with one bit set to assign the newly constructured material to a specific layer.
		/// The default value is 1 which sets the material to the group's default layer.
		/// The most significant bit of a material aligns to the Render queue, the remaining bits align
		/// to Render queue groups.
		/// </value>
		/// <seealso cref="Engine.Graphics.Material.DefaultOpaqueLayerMask"/>
		/// <seealso cref="Engine.Graphics.Material.DefaultFXLayerMask"/>
		public static int DefaultTransparentLayerMask
		{
			get { return GetDefaultTransparentLayerMask(); }
			set { SetDefaultTransparentLayerMask (value); }
		}

		/// <summary>
		/// Gets or sets the layer mask to which all newly constructed materials having map sources
		/// as its color map, emissive map, reflection map, or normal map that are an actual
		/// <see cref="Engine.Graphics.RenderTargetMap"/> are assigned.
		/// </summary>
		/// <value>
		/// A bit-mask with one bit set to assign the newly constructured material to a specific layer.
		/// The default value is 128 which sets the material to the post-processing render queue group
		/// render queue roup's default layer.
		/// The most significant bit of a material aligns to the Render queue, the remaining bits align
		/// to Render queue groups.
		/// </value>
		/// <seealso cref="Engine.Graphics.Material.DefaultOpaqueLayerMask"/>
		/// <seealso cref="Engine.Graphics.Material.DefaultTransparentLayerMask"/>
		public static int DefaultFXLayerMask
		{
			get { return GetDefaultFXLayerMask(); }
			set { SetDefaultFXLayerMask (value); }
		}

		#region Intermediary

		/// <summary>
		/// Every native call goes through this handle. It is zero once the instance is disposed.
		/// </summary>
		private HandleRef	swigCPtr;

		/// <summary>
		/// true means this wrapper deletes the native object on finalization. OwnCMemory and
		/// DisownCMemory keep this flag in step with finalizer registration; changing it directly
		/// leaves the two out of step.
		/// </summary>
		[EditorBrowsable (EditorBrowsableState.Never)]
		internal bool	swigCMemOwn;

		private MapCollection	colorMaps_;

		/// <summary>
		/// Initializes a new instance of the <see cref="Material"/> class with a specified name.
		/// </summary>
		/// <param name="name">
		/// The material's name.
		/// </param>
		public Material (string name) : this (Intermediary.new_Material__SWIG_0 (name), true)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Material"/> class.
		/// </summary>
		public Material() : this (Intermediary.new_Material__SWIG_1(), true)
		{
		}

		/// <summary>
		/// Constructs a clone of the material.
		/// </summary>
		/// <returns>
		/// A <see cref="Material"/> object that is a clone of the material.
		/// </returns>
		public Material Clone ()
		{
			IntPtr cPtr = Intermediary.Material_Clone (swigCPtr);
			// The clone is a new native object, so its wrapper owns it and frees it on
			// finalization. A zero result gives null.
			Material ret = (cPtr == IntPtr.Zero) ? null : new Material (cPtr, true);

			return ret;
		}

		private unsafe string GetName ()
		{
			// Copies the native null-terminated 8-bit string into a new managed string using the
			// system default code page. A null pointer gives an empty string.
			return new string ((sbyte*)(void*)Intermediary.Material_GetName (swigCPtr));
		}

		private void SetName (string name)
		{
			Intermediary.Material_SetName (swigCPtr, name);
		}

		private bool InternalHasOwner ()
		{
			bool ret = Intermediary.Material_InternalHasOwner (swigCPtr);

			return ret;
		}

		private GeometricObject GetOwner ()
		{
			IntPtr cPtr = Intermediary.Material_GetOwner (swigCPtr);
			GeometricObject ret = null;

			if (cPtr != IntPtr.Zero)
			{
				// Only plain geometric objects and rigged objects get a wrapper. Any other type id
				// leaves the result null.
				switch (TypeId.GetSpatialObjectTypeId (cPtr))
				{
				case TypeId.Object:			ret = GeometricObject.GetProxy (cPtr, false); break;
				case TypeId.RiggedObject:	ret = RiggedObject.GetProxy (cPtr, false); break;
				}
			}

			return ret;
		}
		
		private Engine.Imaging.Color3 GetEmissiveColor ()
		{
			Engine.Imaging.Color3 ret = Intermediary.Material_GetEmissiveColor (swigCPtr);

			return ret;
		}

		private void SetEmissiveColor (Engine.Imaging.Color3 color)
		{
			// ref passes the parameter's local copy, so the caller's colour value is not touched
			// even if native code writes through it. The other colour setters work the same way.
			Intermediary.Material_SetEmissiveColor (swigCPtr, ref color);
		}

		private Engine.Imaging.Color3 GetAmbientColor ()
		{
			Engine.Imaging.Color3 ret = Intermediary.Material_GetAmbientColor (swigCPtr);

			return ret;
		}

		private void SetAmbientColor (Engine.Imaging.Color3 color)
		{
			Intermediary.Material_SetAmbientColor (swigCPtr, ref color);
		}

		private Engine.Imaging.Color3 GetDiffuseColor ()
		{
			Engine.Imaging.Color3 ret = Intermediary.Material_GetDiffuseColor (swigCPtr);

			return ret;
		}

		private void SetDiffuseColor (Engine.Imaging.Color3 color)
		{
			Intermediary.Material_SetDiffuseColor (swigCPtr, ref color);
		}

		private Engine.Imaging.Color3 GetSpecularColor ()
		{
			Engine.Imaging.Color3 ret = Intermediary.Material_GetSpecularColor (swigCPtr);

			return ret;
		}

		private void SetSpecularColor (Engine.Imaging.Color3 color)
		{
			Intermediary.Material_SetSpecularColor (swigCPtr, ref color);
		}
		
		private float GetShininess ()
		{
			float ret = Intermediary.Material_GetShininess (swigCPtr);

			return ret;
		}

		private void SetShininess (float shininess)
		{
			Intermediary.Material_SetShininess (swigCPtr, shininess);
		}

		private float GetOpacity ()
		{
			float ret = Intermediary.Material_GetOpacity (swigCPtr);

			return ret;
		}

		private void SetOpacity (float opacity)
		{
			Intermediary.Material_SetOpacity (swigCPtr, opacity);
		}
		
		private float GetReflectivity ()
		{
			float ret = Intermediary.Material_GetReflectivity (swigCPtr);

			return ret;
		}

		private void SetReflectivity (float reflectivity)
		{
			Intermediary.Material_SetReflectivity (swigCPtr, reflectivity);
		}
		
		private float GetRefractiveIndex ()
		{
			float ret = Intermediary.Material_GetRefractiveIndex (swigCPtr);

			return ret;
		}

		private void SetRefractiveIndex (float index)
		{
			Intermediary.Material_SetRefractiveIndex (swigCPtr, index);
		}

		/// <summary>
		/// Gets the material's fresnel bias coefficient.
		/// </summary>
		/// <returns>
		/// The material's fresnel bias coefficient.
		/// </returns>
		public float GetFresnelBias ()
		{
			float ret = Intermediary.Material_GetFresnelBias__SWIG_0 (swigCPtr);

			return ret;
		}

		/// <summary>
		/// Gets the material's fresnel bias for a specified incident refractive index justed based on the material's
		/// refractive index.
		/// </summary>
		/// <param name="incidentRefractiveIndex">
		/// An index of refraction of the incident material.
		/// </param>
		/// <returns>
		/// The material's fresnel bias coefficient.
		/// </returns>
		public float GetFresnelBias (float incidentRefractiveIndex)
		{
			// The same coefficient as the parameterless overload, computed against the given
			// incident refractive index.
			float ret = Intermediary.Material_GetFresnelBias__SWIG_1 (swigCPtr, incidentRefractiveIndex);

			return ret;
		}

		private float GetFresnelPower ()
		{
			float ret = Intermediary.Material_GetFresnelPower (swigCPtr);

			return ret;
		}

		private void SetFresnelPower (float power)
		{
			Intermediary.Material_SetFresnelPower (swigCPtr, power);
		}
		
		private float GetBumpHeight ()
		{
			float ret = Intermediary.Material_GetBumpHeight (swigCPtr);

			return ret;
		}

		private void SetBumpHeight (float height)
		{
			Intermediary.Material_SetBumpHeight (swigCPtr, height);
		}
		
		private bool IsDoubleSided ()
		{
			bool ret = Intermediary.Material_IsDoubleSided (swigCPtr);

			return ret;
		}

		private void SetDoubleSided (bool doubleSided)
		{
			Intermediary.Material_SetDoubleSided (swigCPtr, doubleSided);
		}

		private bool GetLockAmbientToDiffuse ()
		{
			bool ret = Intermediary.Material_GetLockAmbientToDiffuse (swigCPtr);

			return ret;
		}

		private void SetLockAmbientToDiffuse (bool lockAmbientToDiffuse)
		{
			Intermediary.Material_SetLockAmbientToDiffuse (swigCPtr, lockAmbientToDiffuse);
		}
		
		private VertexColor GetVertexColor ()
		{
			// The native integer is cast without validation, so its numbering must match
			// VertexColor.
			VertexColor ret = (VertexColor)Intermediary.Material_GetVertexColor (swigCPtr);

			return ret;
		}

		private void SetVertexColor (VertexColor vertexColor)
		{
			Intermediary.Material_SetVertexColor (swigCPtr, (int)vertexColor);
		}

		private Engine.Imaging.BlendMode GetBlendMode ()
		{
			// The native integer is cast without validation, so its numbering must match
			// BlendMode.
			Engine.Imaging.BlendMode ret = (Engine.Imaging.BlendMode)Intermediary.Material_GetBlendMode (swigCPtr);

			return ret;
		}

		private void SetBlendMode (Engine.Imaging.BlendMode blendMode)
		{
			Intermediary.Material_SetBlendMode (swigCPtr, (int)blendMode);
		}

		private float GetAlphaThreshold ()
		{
			float ret = Intermediary.Material_GetAlphaThreshold (swigCPtr);

			return ret;
		}

		private void SetAlphaThreshold (float alphaThreshold)
		{
			Intermediary.Material_SetAlphaThreshold (swigCPtr, alphaThreshold);
		}
		
		private bool GetAlphaToCoverage ()
		{
			bool ret = Intermediary.Material_GetAlphaToCoverage (swigCPtr);

			return ret;
		}

		private void SetAlphaToCoverage (bool alphaToCoverage)
		{
			Intermediary.Material_SetAlphaToCoverage (swigCPtr, alphaToCoverage);
		}
		
		private Map GetEmissiveMap ()
		{
			IntPtr cPtr = Intermediary.Material_GetEmissiveMap (swigCPtr);
			Map ret = null;

			if (cPtr != IntPtr.Zero)
			{
				// The wrapper type follows the native type id, so callers can test for
				// RenderBuffer or RenderTargetMap. An unknown id yields null. The other map
				// getters dispatch the same way.
				switch (TypeId.GetMapTypeId (cPtr))
				{
				case TypeId.Map:				ret = Map.GetProxy (cPtr, false); break;
				case TypeId.RenderBuffer:		ret = RenderBuffer.GetProxy (cPtr, false); break;
				case TypeId.RenderTargetMap:	ret = RenderTargetMap.GetProxy (cPtr, false); break;
				}
			}

			return ret;
		}

		private void SetEmissiveMap (Map DISOWN)
		{
			Intermediary.Material_SetEmissiveMap__SWIG_0 (swigCPtr, Map.GetCPtrAndDisownCMemory (DISOWN));
		}

		private void SetEmissiveMap (string name)
		{
			Intermediary.Material_SetEmissiveMap__SWIG_1 (swigCPtr, name);
		}

		private int GetColorMapCount ()
		{
			int ret = Intermediary.Material_GetColorMapCount (swigCPtr);

			return ret;
		}

		internal int GetIndexOfColorMap (Map map)
		{
			int ret = Intermediary.Material_GetIndexOfColorMap (swigCPtr, Map.GetCPtr (map));

			return ret;
		}

		private Map GetColorMap ()
		{
			IntPtr cPtr = Intermediary.Material_GetColorMap__SWIG_0 (swigCPtr);
			Map ret = null;

			if (cPtr != IntPtr.Zero)
			{
				switch (TypeId.GetMapTypeId (cPtr))
				{
				case TypeId.Map:				ret = Map.GetProxy (cPtr, false); break;
				case TypeId.RenderBuffer:		ret = RenderBuffer.GetProxy (cPtr, false); break;
				case TypeId.RenderTargetMap:	ret = RenderTargetMap.GetProxy (cPtr, false); break;
				}
			}

			return ret;
		}

		private Map GetColorMap (int index)
		{
			IntPtr cPtr = Intermediary.Material_GetColorMap__SWIG_1 (swigCPtr, index);
			Map ret = null;

			if (cPtr != IntPtr.Zero)
			{
				switch (TypeId.GetMapTypeId (cPtr))
				{
				case TypeId.Map:				ret = Map.GetProxy (cPtr, false); break;
				case TypeId.RenderBuffer:		ret = RenderBuffer.GetProxy (cPtr, false); break;
				case TypeId.RenderTargetMap:	ret = RenderTargetMap.GetProxy (cPtr, false); break;
				}
			}

			return ret;
		}

		private Map FindColorMap (string name)
		{
			IntPtr cPtr = Intermediary.Material_FindColorMap (swigCPtr, name);
			Map ret = null;

			if (cPtr != IntPtr.Zero)
			{
				switch (TypeId.GetMapTypeId (cPtr))
				{
				case TypeId.Map:				ret = Map.GetProxy (cPtr, false); break;
				case TypeId.RenderBuffer:		ret = RenderBuffer.GetProxy (cPtr, false); break;
				case TypeId.RenderTargetMap:	ret = RenderTargetMap.GetProxy (cPtr, false); break;
				}
			}

			return ret;
		}

		private void SetColorMap (Map DISOWN)
		{
			Intermediary.Material_SetColorMap__SWIG_0 (swigCPtr, Map.GetCPtrAndDisownCMemory (DISOWN));
		}

		private void SetColorMap (string name)
		{
			Intermediary.Material_SetColorMap__SWIG_1 (swigCPtr, name);
		}

		private void SetColorMap (int index, Map DISOWN)
		{
			Intermediary.Material_SetColorMap__SWIG_2 (swigCPtr, index, Map.GetCPtrAndDisownCMemory (DISOWN));
		}

		private void SetColorMap (int index, string name)
		{
			Intermediary.Material_SetColorMap__SWIG_3 (swigCPtr, index, name);
		}

		private void AddColorMap (Map DISOWN)
		{
			Intermediary.Material_AddColorMap__SWIG_0 (swigCPtr, Map.GetCPtrAndDisownCMemory (DISOWN));
		}

		private void AddColorMap (string name)
		{
			Intermediary.Material_AddColorMap__SWIG_1 (swigCPtr, name);
		}

		private void InsertColorMap (int index, Map DISOWN)
		{
			Intermediary.Material_InsertColorMap__SWIG_0 (swigCPtr, index, Map.GetCPtrAndDisownCMemory (DISOWN));
		}

		private void InsertColorMap (int index, string name)
		{
			Intermediary.Material_InsertColorMap__SWIG_1 (swigCPtr, index, name);
		}

		private bool RemoveColorMap (Map OWN)
		{
			bool ret = Intermediary.Material_RemoveColorMap (swigCPtr, Map.GetCPtrAndOwnCMemory (OWN, this));

			return ret;
		}

		private void RemoveColorMapAt (int index)
		{
			Intermediary.Material_RemoveColorMapAt (swigCPtr, index);
		}

		private void ClearColorMaps ()
		{
			Intermediary.Material_ClearColorMaps (swigCPtr);
		}

		private Map GetSpecularMap ()
		{
			IntPtr cPtr = Intermediary.Material_GetSpecularMap (swigCPtr);
			Map ret = null;

			if (cPtr != IntPtr.Zero)
			{
				switch (TypeId.GetMapTypeId (cPtr))
				{
				case TypeId.Map:				ret = Map.GetProxy (cPtr, false); break;
				case TypeId.RenderBuffer:		ret = RenderBuffer.GetProxy (cPtr, false); break;
				case TypeId.RenderTargetMap:	ret = RenderTargetMap.GetProxy (cPtr, false); break;
				}
			}

			return ret;
		}

		private void SetSpecularMap (Map DISOWN)
		{
			Intermediary.Material_SetSpecularMap__SWIG_0 (swigCPtr, Map.GetCPtrAndDisownCMemory (DISOWN));
		}

		private void SetSpecularMap (string name)
		{
			Intermediary.Material_SetSpecularMap__SWIG_1 (swigCPtr, name);
		}

		private Map GetReflectionMap ()
		{
			IntPtr cPtr = Intermediary.Material_GetReflectionMap (swigCPtr);
			Map ret = null;

			if (cPtr != IntPtr.Zero)
			{
				switch (TypeId.GetMapTypeId (cPtr))
				{
				case TypeId.Map:				ret = Map.GetProxy (cPtr, false); break;
				case TypeId.RenderBuffer:		ret = RenderBuffer.GetProxy (cPtr, false); break;
				case TypeId.RenderTargetMap:	ret = RenderTargetMap.GetProxy (cPtr, false); break;
				}
			}

			return ret;
		}

		private void SetReflectionMap (Map DISOWN)
		{
			Intermediary.Material_SetReflectionMap__SWIG_0 (swigCPtr, Map.GetCPtrAndDisownCMemory (DISOWN));
		}

		private void SetReflectionMap (string name)
		{
			Intermediary.Material_SetReflectionMap__SWIG_1 (swigCPtr, name);
		}

		private Map GetNormalMap ()
		{
			IntPtr cPtr = Intermediary.Material_GetNormalMap (swigCPtr);
			Map ret = null;

			if (cPtr != IntPtr.Zero)
			{
				switch (TypeId.GetMapTypeId (cPtr))
				{
				case TypeId.Map:				ret = Map.GetProxy (cPtr, false); break;
				case TypeId.RenderBuffer:		ret = RenderBuffer.GetProxy (cPtr, false); break;
				case TypeId.RenderTargetMap:	ret = RenderTargetMap.GetProxy (cPtr, false); break;
				}
			}

			return ret;
		}

		private void SetNormalMap (Map DISOWN)
		{
			Intermediary.Material_SetNormalMap__SWIG_0 (swigCPtr, Map.GetCPtrAndDisownCMemory (DISOWN));
		}

		private void SetNormalMap (string name)
		{
			Intermediary.Material_SetNormalMap__SWIG_1 (swigCPtr, name);
		}

		internal bool IsOwnerOf (Map map)
		{
			bool ret = Intermediary.Material_IsOwnerOf__SWIG_0 (swigCPtr, Map.GetCPtr (map));

			return ret;
		}

		private Shader GetShader ()
		{
			IntPtr cPtr = Intermediary.Material_GetShader (swigCPtr);
			Shader ret = (cPtr == IntPtr.Zero) ? null : Engine.Graphics.Shader.GetProxy (cPtr, false);

			return ret;
		}

		private void SetShader (Shader DISOWN)
		{
			Intermediary.Material_SetShader__SWIG_0 (swigCPtr, Engine.Graphics.Shader.GetCPtrAndDisownCMemory (DISOWN));
		}

		private void SetShader (string name)
		{
			Intermediary.Material_SetShader__SWIG_1 (swigCPtr, name);
		}

		internal bool IsOwnerOf (Shader shader)
		{
			bool ret = Intermediary.Material_IsOwnerOf__SWIG_1 (swigCPtr, Engine.Graphics.Shader.GetCPtr (shader));

			return ret;
		}

		private static int GetDefaultOpaqueLayerMask ()
		{
			int ret = Intermediary.Material_GetDefaultOpaqueLayerMask();

			return ret;
		}

		private static void SetDefaultOpaqueLayerMask (int layer)
		{
			Intermediary.Material_SetDefaultOpaqueLayerMask (layer);
		}

		private static int GetDefaultTransparentLayerMask ()
		{
			int ret = Intermediary.Material_GetDefaultTransparentLayerMask();

			return ret;
		}

		private static void SetDefaultTransparentLayerMask (int layer)
		{
			Intermediary.Material_SetDefaultTransparentLayerMask (layer);
		}

		private static int GetDefaultFXLayerMask ()
		{
			int ret = Intermediary.Material_GetDefaultFXLayerMask();

			return ret;
		}

		private static void SetDefaultFXLayerMask (int layer)
		{
			Intermediary.Material_SetDefaultFXLayerMask (layer);
		}

		#endregion
	}
}
