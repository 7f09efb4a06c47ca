// Stand-in for the native core library (core.dll): the handle table and the operations the generated
// Intermediary functions are made of (create, delete, property bag, lists, ownership, C strings,
// clone, load and save).
namespace Engine.CoreStandIn
{
	using System;
	using System.Collections.Generic;
	using System.Globalization;
	using System.IO;
	using System.Runtime.InteropServices;
	using System.Text;

	/// <summary>
	/// The stand-in's heap. Every operation takes one lock, since finalizers delete objects on
	/// their own thread.
	/// </summary>
	internal static partial class Native
	{
		private static readonly object sync_ = new object();
		private static readonly Dictionary<IntPtr, NativeObject> objects_ = new Dictionary<IntPtr, NativeObject>();
		private static readonly Dictionary<string, NativeObject> statics_ = new Dictionary<string, NativeObject>(StringComparer.Ordinal);
		private static long lastHandle_ = 0x1000;

		/// <summary>
		/// The lock every operation of the stand-in holds.
		/// </summary>
		internal static object Sync
		{
			get { return sync_; }
		}

		/// <summary>
		/// A new handle; handles count up and are never reused.
		/// </summary>
		internal static IntPtr NewHandle()
		{
			lock(sync_)
				return new IntPtr(lastHandle_ += 16);
		}

		/// <summary>
		/// Creates an object of the given kind.
		/// </summary>
		internal static NativeObject Create(string kind)
		{
			lock(sync_)
			{
				NativeObject result = new NativeObject(NewHandle(), kind);
				objects_.Add(result.Handle, result);
				return result;
			}
		}

		/// <summary>
		/// The live object of a handle, or null for zero, an unknown or a deleted handle.
		/// </summary>
		internal static NativeObject Find(IntPtr handle)
		{
			if(handle == IntPtr.Zero)
				return null;

			lock(sync_)
			{
				NativeObject result;
				return objects_.TryGetValue(handle, out result) ? result : null;
			}
		}

		internal static NativeObject Find(HandleRef handle)
		{
			return Find(handle.Handle);
		}

		/// <summary>
		/// The kind of the object of a handle, or null.
		/// </summary>
		internal static string KindOf(IntPtr handle)
		{
			NativeObject result = Find(handle);
			return result == null ? null : result.Kind;
		}

		/// <summary>
		/// The handle of the object standing for a class's static state, created on first use.
		/// </summary>
		internal static HandleRef Static(string kind)
		{
			lock(sync_)
			{
				NativeObject result;
				if(!statics_.TryGetValue(kind, out result))
				{
					result = Create(kind);
					statics_.Add(kind, result);
				}

				return new HandleRef(null, result.Handle);
			}
		}

		// ------------------------------------------------------------------ create and delete

		/// <summary>
		/// An owned reference: the object given to a constructor or setter becomes owned by the
		/// receiving object.
		/// </summary>
		internal sealed class OwnedReference
		{
			internal HandleRef Handle;
		}

		/// <summary>
		/// A list given to a constructor: its objects are owned by the new object.
		/// </summary>
		internal sealed class ListArgument
		{
			internal string Noun;
			internal IntPtr[] Items;
		}

		internal static OwnedReference Own(HandleRef handle)
		{
			return new OwnedReference { Handle = handle };
		}

		internal static ListArgument List(string noun, IntPtr[] items, int count)
		{
			IntPtr[] copy = new IntPtr[items == null ? 0 : System.Math.Min(count, items.Length)];
			if(items != null)
				Array.Copy(items, copy, copy.Length);

			return new ListArgument { Noun = noun, Items = copy };
		}

		internal static ListArgument List(string noun, HandleRef item)
		{
			return new ListArgument { Noun = noun, Items = new IntPtr[] { item.Handle } };
		}

		/// <summary>
		/// Creates an object of a kind and stores the constructor arguments under their names.
		/// </summary>
		internal static IntPtr New(string kind, params object[] keysAndValues)
		{
			lock(sync_)
			{
				NativeObject result = Create(kind);
				Assign(result, keysAndValues);
				return result.Handle;
			}
		}

		/// <summary>
		/// Stores name and value pairs. Handles become references, owned ones adopted, lists
		/// become owned lists.
		/// </summary>
		internal static void Assign(NativeObject target, object[] keysAndValues)
		{
			for(int index = 0; index < keysAndValues.Length; ++index)
			{
				ListArgument list = keysAndValues[index] as ListArgument;
				if(list != null)
				{
					List<object> items = ListOf(target, list.Noun);
					foreach(IntPtr handle in list.Items)
					{
						NativeObject item = Find(handle);
						if(item != null)
						{
							Adopt(target, item);
							items.Add(item);
						}
					}

					continue;
				}

				string key = (string)keysAndValues[index];
				object value = ++index < keysAndValues.Length ? keysAndValues[index] : null;
				OwnedReference owned = value as OwnedReference;

				if(owned != null)
				{
					NativeObject item = Find(owned.Handle);
					if(item != null)
						Adopt(target, item);

					target.Bag[key] = item;
				}
				else if(value is HandleRef)
					target.Bag[key] = Find((HandleRef)value);
				else
					target.Bag[key] = value;
			}
		}

		/// <summary>
		/// Deletes an object: it leaves its owner, parent and their lists, its children lose their
		/// parent, and what it owns is deleted with it.
		/// </summary>
		internal static void Delete(HandleRef self)
		{
			lock(sync_)
				Free(Find(self));
		}

		internal static void Free(NativeObject target)
		{
			if(target == null || target.Deleted)
				return;

			target.Deleted = true;
			objects_.Remove(target.Handle);

			if(target.Owner != null)
			{
				target.Owner.Owned.Remove(target);
				Detach(target.Owner, target);
			}

			NativeObject parent = target.Bag.TryGetValue("Parent", out object value) ? value as NativeObject : null;
			if(parent != null)
				Detach(parent, target);

			List<object> children;
			if(target.Lists.TryGetValue("Child", out children))
			{
				foreach(object child in children)
				{
					NativeObject node = child as NativeObject;
					if(node != null)
						node.Bag.Remove("Parent");
				}
			}

			foreach(NativeObject item in target.Owned.ToArray())
				Free(item);

			target.Owned.Clear();
			target.FreeStrings();

			IDisposable payload = target.Payload as IDisposable;
			target.Payload = null;
			if(payload != null)
				payload.Dispose();

			if(Freed != null)
				Freed(target);
		}

		/// <summary>
		/// Raised for each deleted object, so hand-written parts can drop what they keep for it.
		/// </summary>
		internal static event Action<NativeObject> Freed;

		/// <summary>
		/// Removes an object from the lists and references of another.
		/// </summary>
		private static void Detach(NativeObject from, NativeObject item)
		{
			foreach(List<object> list in from.Lists.Values)
				list.Remove(item);

			List<string> keys = null;
			foreach(KeyValuePair<string, object> entry in from.Bag)
			{
				if(entry.Value == item)
					(keys ?? (keys = new List<string>())).Add(entry.Key);
			}

			if(keys != null)
				foreach(string key in keys)
					from.Bag.Remove(key);
		}

		// ------------------------------------------------------------------ ownership

		/// <summary>
		/// Makes an object owned by another; it leaves its previous owner.
		/// </summary>
		internal static void Adopt(NativeObject owner, NativeObject item)
		{
			if(item == null || item.Owner == owner || item == owner)
				return;

			if(item.Owner != null)
				item.Owner.Owned.Remove(item);

			item.Owner = owner;
			if(owner != null)
				owner.Owned.Add(item);
		}

		/// <summary>
		/// Ends an ownership without deleting: the caller's wrapper owns the object again.
		/// </summary>
		internal static void Release(NativeObject item)
		{
			if(item != null && item.Owner != null)
			{
				item.Owner.Owned.Remove(item);
				item.Owner = null;
			}
		}

		internal static IntPtr Owner(HandleRef self)
		{
			lock(sync_)
			{
				NativeObject target = Find(self);
				return target == null || target.Owner == null ? IntPtr.Zero : target.Owner.Handle;
			}
		}

		internal static bool HasOwner(HandleRef self)
		{
			return Owner(self) != IntPtr.Zero;
		}

		internal static bool IsOwnerOf(HandleRef self, HandleRef item)
		{
			lock(sync_)
			{
				NativeObject target = Find(self);
				NativeObject other = Find(item);
				return target != null && other != null && other.Owner == target;
			}
		}

		// ------------------------------------------------------------------ property bag

		/// <summary>
		/// A bag key with arguments, e.g. a shader parameter by name.
		/// </summary>
		internal static string Key(string name, params object[] arguments)
		{
			StringBuilder result = new StringBuilder(name).Append('[');
			for(int index = 0; index < arguments.Length; ++index)
			{
				if(index > 0)
					result.Append(',');

				object argument = arguments[index];
				if(argument is HandleRef)
					argument = ((HandleRef)argument).Handle;

				result.Append(System.Convert.ToString(argument, CultureInfo.InvariantCulture));
			}

			return result.Append(']').ToString();
		}

		/// <summary>
		/// The value of a property, or the native default when it was never set.
		/// </summary>
		internal static T Get<T>(HandleRef self, string key, T defaultValue)
		{
			lock(sync_)
			{
				NativeObject target = Find(self);
				object value;

				if(target == null || !target.Bag.TryGetValue(key, out value) || value == null)
					return defaultValue;

				return Convert<T>(value, defaultValue);
			}
		}

		/// <summary>
		/// A stored value as the type asked for: the value itself, or a number or enum converted.
		/// </summary>
		internal static T Convert<T>(object value, T defaultValue)
		{
			if(value is T)
				return (T)value;

			try
			{
				Type type = typeof(T);
				if(type.IsEnum && value is IConvertible)
					return (T)Enum.ToObject(type, System.Convert.ToInt64(value, CultureInfo.InvariantCulture));

				if(type.IsPrimitive && value is IConvertible)
					return (T)System.Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
			}
			catch(InvalidCastException)
			{
			}
			catch(OverflowException)
			{
			}

			return defaultValue;
		}

		internal static void Set(HandleRef self, string key, object value)
		{
			lock(sync_)
			{
				NativeObject target = Find(self);
				if(target != null)
					Replace(target, key, value);
			}
		}

		/// <summary>
		/// Sets one property per name and value pair, for setters of several values at once.
		/// </summary>
		internal static void SetMany(HandleRef self, params object[] keysAndValues)
		{
			lock(sync_)
			{
				NativeObject target = Find(self);
				if(target != null)
					for(int index = 0; index + 1 < keysAndValues.Length; index += 2)
						Replace(target, (string)keysAndValues[index], keysAndValues[index + 1]);
			}
		}

		/// <summary>
		/// Stores a value; an object the receiver owned under that key is deleted when replaced. A
		/// handle is stored as a reference to its object.
		/// </summary>
		private static void Replace(NativeObject target, string key, object value, bool freeOwned = true)
		{
			if(value is HandleRef)
				value = Find((HandleRef)value);

			object previous;
			if(target.Bag.TryGetValue(key, out previous) && previous != value)
			{
				NativeObject old = previous as NativeObject;
				if(freeOwned && old != null && old.Owner == target)
					Free(old);
			}

			target.Bag[key] = value;
		}

		/// <summary>
		/// Removes a property; true when it was set.
		/// </summary>
		internal static bool Unset(HandleRef self, string key)
		{
			lock(sync_)
			{
				NativeObject target = Find(self);
				return target != null && target.Bag.Remove(key);
			}
		}

		/// <summary>
		/// The object a reference property points at, or zero.
		/// </summary>
		internal static IntPtr GetRef(HandleRef self, string key)
		{
			lock(sync_)
			{
				NativeObject target = Find(self);
				object value;
				NativeObject item = target != null && target.Bag.TryGetValue(key, out value) ? value as NativeObject : null;
				return item == null || item.Deleted ? IntPtr.Zero : item.Handle;
			}
		}

		/// <summary>
		/// Points a reference property at an object; an owning setter adopts it.
		/// </summary>
		internal static void SetRef(HandleRef self, string key, HandleRef value, bool own)
		{
			lock(sync_)
			{
				NativeObject target = Find(self);
				if(target == null)
					return;

				NativeObject item = Find(value);
				if(own && item != null)
					Adopt(target, item);

				// A reference set without ownership (a scene's active camera) leaves the previous
				// object alone, even when the receiver owns it through a list.
				Replace(target, key, item, own);
			}
		}

		/// <summary>
		/// Sets a reference property to a new object of a kind named by the value, owned by the
		/// receiver (the setters that take a name instead of an object).
		/// </summary>
		internal static void SetNew(HandleRef self, string key, string kind, string name)
		{
			lock(sync_)
			{
				NativeObject target = Find(self);
				if(target == null)
					return;

				NativeObject item = Create(kind);
				item.Bag["Name"] = name;
				Adopt(target, item);
				Replace(target, key, item);
			}
		}

		/// <summary>
		/// A reference to store with <see cref="Set"/>, e.g. a class's current object.
		/// </summary>
		internal static NativeObject Ref(HandleRef handle)
		{
			return Find(handle);
		}

		/// <summary>
		/// The current object of a class family (made so by MakeCurrent on any of its classes),
		/// asked through one class: zero when the current object is not of that class.
		/// </summary>
		internal static IntPtr Current(string rootKind, string kind)
		{
			lock(sync_)
			{
				object value;
				NativeObject current = Find(Static(rootKind)) is NativeObject root && root.Bag.TryGetValue("Current", out value) ? value as NativeObject : null;
				if(current == null || current.Deleted || (kind != rootKind && current.Kind != kind))
					return IntPtr.Zero;

				return current.Handle;
			}
		}

		/// <summary>
		/// Several values kept together as one list item.
		/// </summary>
		internal static object[] Tuple(params object[] values)
		{
			return values;
		}

		// ------------------------------------------------------------------ C strings

		/// <summary>
		/// A string property as an unmanaged 8-bit string that stays valid until the value changes
		/// or the object is deleted.
		/// </summary>
		internal static IntPtr GetString(HandleRef self, string key)
		{
			lock(sync_)
			{
				NativeObject target = Find(self);
				if(target == null)
					return IntPtr.Zero;

				object value;
				string text = target.Bag.TryGetValue(key, out value) && value != null ? value.ToString() : String.Empty;
				return target.StringSlot(key, text, Marshal.StringToHGlobalAnsi);
			}
		}

		/// <summary>
		/// As <see cref="GetString"/>, as a 16-bit string.
		/// </summary>
		internal static IntPtr GetWideString(HandleRef self, string key)
		{
			lock(sync_)
			{
				NativeObject target = Find(self);
				if(target == null)
					return IntPtr.Zero;

				object value;
				string text = target.Bag.TryGetValue(key, out value) && value != null ? value.ToString() : String.Empty;
				return target.StringSlot("wide:" + key, text, Marshal.StringToHGlobalUni);
			}
		}

		// ------------------------------------------------------------------ lists

		/// <summary>
		/// The list of a noun, without items deleted meanwhile.
		/// </summary>
		internal static List<object> ListOf(NativeObject target, string noun)
		{
			List<object> list;
			if(!target.Lists.TryGetValue(noun, out list))
			{
				list = new List<object>();
				target.Lists.Add(noun, list);
			}

			list.RemoveAll(IsDeleted);
			return list;
		}

		private static bool IsDeleted(object item)
		{
			NativeObject node = item as NativeObject;
			return node != null && node.Deleted;
		}

		internal static int Count(HandleRef self, string noun)
		{
			lock(sync_)
			{
				NativeObject target = Find(self);
				return target == null ? 0 : ListOf(target, noun).Count;
			}
		}

		/// <summary>
		/// The object at an index, or zero when out of range.
		/// </summary>
		internal static IntPtr Item(HandleRef self, string noun, int index)
		{
			lock(sync_)
			{
				NativeObject target = Find(self);
				if(target == null)
					return IntPtr.Zero;

				List<object> list = ListOf(target, noun);
				NativeObject item = index >= 0 && index < list.Count ? list[index] as NativeObject : null;
				return item == null ? IntPtr.Zero : item.Handle;
			}
		}

		/// <summary>
		/// The value at an index (the first value of a tuple), or the default.
		/// </summary>
		internal static T ItemValue<T>(HandleRef self, string noun, int index, T defaultValue)
		{
			lock(sync_)
			{
				NativeObject target = Find(self);
				if(target == null)
					return defaultValue;

				List<object> list = ListOf(target, noun);
				if(index < 0 || index >= list.Count)
					return defaultValue;

				object value = list[index];
				object[] tuple = value as object[];
				return Convert(tuple != null && tuple.Length > 0 ? tuple[0] : value, defaultValue);
			}
		}

		internal static int IndexOf(HandleRef self, string noun, HandleRef item)
		{
			lock(sync_)
			{
				NativeObject target = Find(self);
				NativeObject other = Find(item);
				return target == null || other == null ? -1 : ListOf(target, noun).IndexOf(other);
			}
		}

		/// <summary>
		/// The first object of a list with the given name, or zero.
		/// </summary>
		internal static IntPtr FindItem(HandleRef self, string noun, string name)
		{
			lock(sync_)
			{
				NativeObject target = Find(self);
				if(target == null)
					return IntPtr.Zero;

				foreach(object item in ListOf(target, noun))
				{
					NativeObject node = item as NativeObject;
					object value;
					if(node != null && node.Bag.TryGetValue("Name", out value) && String.Equals(value as string, name, StringComparison.Ordinal))
						return node.Handle;
				}

				return IntPtr.Zero;
			}
		}

		/// <summary>
		/// Appends an object; an owning list adopts it.
		/// </summary>
		internal static void Add(HandleRef self, string noun, HandleRef item, bool own)
		{
			lock(sync_)
			{
				NativeObject target = Find(self);
				NativeObject other = Find(item);
				if(target == null || other == null)
					return;

				if(own)
					Adopt(target, other);

				ListOf(target, noun).Add(other);
			}
		}

		/// <summary>
		/// Appends a new object of a kind, named by the argument and owned by the receiver (the
		/// adders that take a name instead of an object).
		/// </summary>
		internal static void AddNew(HandleRef self, string noun, string kind, string name)
		{
			InsertNew(self, noun, Int32.MaxValue, kind, name);
		}

		internal static void InsertNew(HandleRef self, string noun, int index, string kind, string name)
		{
			lock(sync_)
			{
				NativeObject target = Find(self);
				if(target == null)
					return;

				NativeObject item = Create(kind);
				item.Bag["Name"] = name;
				Adopt(target, item);

				List<object> list = ListOf(target, noun);
				list.Insert(System.Math.Max(0, System.Math.Min(index, list.Count)), item);
			}
		}

		internal static void AddValue(HandleRef self, string noun, object value)
		{
			InsertValue(self, noun, Int32.MaxValue, value);
		}

		internal static void InsertValue(HandleRef self, string noun, int index, object value)
		{
			lock(sync_)
			{
				NativeObject target = Find(self);
				if(target == null)
					return;

				List<object> list = ListOf(target, noun);
				list.Insert(System.Math.Max(0, System.Math.Min(index, list.Count)), value);
			}
		}

		/// <summary>
		/// Appends values read from an unmanaged array.
		/// </summary>
		internal static void AddValues<T>(HandleRef self, string noun, IntPtr data, int count) where T : struct
		{
			lock(sync_)
			{
				NativeObject target = Find(self);
				if(target == null || data == IntPtr.Zero)
					return;

				List<object> list = ListOf(target, noun);
				int size = Marshal.SizeOf(typeof(T));
				for(int index = 0; index < count; ++index)
					list.Add(Marshal.PtrToStructure(new IntPtr(data.ToInt64() + (long)index * size), typeof(T)));
			}
		}

		internal static void SetItem(HandleRef self, string noun, int index, object value)
		{
			lock(sync_)
			{
				NativeObject target = Find(self);
				if(target == null)
					return;

				List<object> list = ListOf(target, noun);
				if(index >= 0 && index < list.Count)
					list[index] = value;
			}
		}

		/// <summary>
		/// Sets a list's length; new items are empty.
		/// </summary>
		internal static void Resize(HandleRef self, string noun, int count)
		{
			lock(sync_)
			{
				NativeObject target = Find(self);
				if(target == null)
					return;

				List<object> list = ListOf(target, noun);
				while(list.Count > System.Math.Max(0, count))
					RemoveItemAt(target, list, list.Count - 1);

				while(list.Count < count)
					list.Add(null);
			}
		}

		internal static void Insert(HandleRef self, string noun, int index, HandleRef item, bool own)
		{
			lock(sync_)
			{
				NativeObject target = Find(self);
				NativeObject other = Find(item);
				if(target == null || other == null)
					return;

				if(own)
					Adopt(target, other);

				List<object> list = ListOf(target, noun);
				list.Insert(System.Math.Max(0, System.Math.Min(index, list.Count)), other);
			}
		}

		/// <summary>
		/// Removes an object from a list. When the wrapper takes the object back (reclaim) the
		/// ownership ends; otherwise an owned object is deleted.
		/// </summary>
		internal static bool Remove(HandleRef self, string noun, HandleRef item, bool reclaim)
		{
			lock(sync_)
			{
				NativeObject target = Find(self);
				NativeObject other = Find(item);
				if(target == null || other == null || !ListOf(target, noun).Remove(other))
					return false;

				if(other.Owner == target)
				{
					if(reclaim)
						Release(other);
					else
						Free(other);
				}

				return true;
			}
		}

		/// <summary>
		/// Removes the item at an index; an owned object is deleted, since no wrapper takes it.
		/// </summary>
		internal static void RemoveAt(HandleRef self, string noun, int index)
		{
			lock(sync_)
			{
				NativeObject target = Find(self);
				if(target == null)
					return;

				List<object> list = ListOf(target, noun);
				if(index >= 0 && index < list.Count)
					RemoveItemAt(target, list, index);
			}
		}

		private static void RemoveItemAt(NativeObject target, List<object> list, int index)
		{
			NativeObject item = list[index] as NativeObject;
			list.RemoveAt(index);

			if(item != null && item.Owner == target)
				Free(item);
		}

		/// <summary>
		/// Empties a list, deleting the objects the receiver owns, and drops the properties keyed
		/// by the noun (e.g. all global parameters).
		/// </summary>
		internal static void Clear(HandleRef self, string noun)
		{
			lock(sync_)
			{
				NativeObject target = Find(self);
				if(target == null)
					return;

				List<object> list = ListOf(target, noun);
				while(list.Count > 0)
					RemoveItemAt(target, list, list.Count - 1);

				List<string> keys = new List<string>();
				foreach(string key in target.Bag.Keys)
					if(key.StartsWith(noun, StringComparison.Ordinal))
						keys.Add(key);

				foreach(string key in keys)
					Replace(target, key, null);

				foreach(string key in keys)
					target.Bag.Remove(key);
			}
		}

		/// <summary>
		/// Empties every list of an object except its children.
		/// </summary>
		internal static void ClearAll(HandleRef self)
		{
			lock(sync_)
			{
				NativeObject target = Find(self);
				if(target == null)
					return;

				foreach(string noun in new List<string>(target.Lists.Keys))
				{
					if(noun == "Child")
						continue;

					List<object> list = ListOf(target, noun);
					while(list.Count > 0)
						RemoveItemAt(target, list, list.Count - 1);
				}
			}
		}

		// ------------------------------------------------------------------ scene graph links

		/// <summary>
		/// Links an object under a parent: it leaves the old parent's children and joins the new
		/// parent's. A zero parent unlinks it.
		/// </summary>
		internal static void SetParent(HandleRef self, HandleRef parent)
		{
			lock(sync_)
			{
				NativeObject target = Find(self);
				if(target == null)
					return;

				NativeObject next = Find(parent);
				object value;
				NativeObject previous = target.Bag.TryGetValue("Parent", out value) ? value as NativeObject : null;

				if(next == previous || next == target)
					return;

				if(previous != null)
					ListOf(previous, "Child").Remove(target);

				if(next == null)
					target.Bag.Remove("Parent");
				else
				{
					target.Bag["Parent"] = next;
					ListOf(next, "Child").Add(target);
				}
			}
		}

		// ------------------------------------------------------------------ copies and new objects

		/// <summary>
		/// A deep copy: the bag, the lists, and a copy of every object the original owns. Links
		/// between copied objects (parents and children) point at the copies; the copy has no owner.
		/// </summary>
		internal static IntPtr Clone(HandleRef self)
		{
			lock(sync_)
			{
				NativeObject source = Find(self);
				if(source == null)
					return IntPtr.Zero;

				Dictionary<NativeObject, NativeObject> copies = new Dictionary<NativeObject, NativeObject>();
				NativeObject result = CloneObject(source, copies);

				foreach(KeyValuePair<NativeObject, NativeObject> pair in copies)
				{
					object value;
					NativeObject parent = pair.Key.Bag.TryGetValue("Parent", out value) ? value as NativeObject : null;
					NativeObject copiedParent;
					if(parent != null && pair.Key != source && copies.TryGetValue(parent, out copiedParent))
					{
						pair.Value.Bag["Parent"] = copiedParent;
						ListOf(copiedParent, "Child").Add(pair.Value);
					}
				}

				return result.Handle;
			}
		}

		private static NativeObject CloneObject(NativeObject source, Dictionary<NativeObject, NativeObject> copies)
		{
			NativeObject result = Create(source.Kind);
			copies.Add(source, result);

			foreach(KeyValuePair<string, object> entry in source.Bag)
			{
				if(entry.Key == "Parent")
					continue;

				result.Bag[entry.Key] = CloneValue(source, result, entry.Value, copies);
			}

			foreach(KeyValuePair<string, List<object>> entry in source.Lists)
			{
				if(entry.Key == "Child")
					continue;

				List<object> list = ListOf(result, entry.Key);
				foreach(object item in ListOf(source, entry.Key))
					list.Add(CloneValue(source, result, item, copies));
			}

			ICloneable payload = source.Payload as ICloneable;
			result.Payload = payload != null ? payload.Clone() : null;
			return result;
		}

		private static object CloneValue(NativeObject source, NativeObject result, object value, Dictionary<NativeObject, NativeObject> copies)
		{
			NativeObject item = value as NativeObject;
			if(item != null && item.Owner == source)
			{
				NativeObject copy;
				if(!copies.TryGetValue(item, out copy))
					copy = CloneObject(item, copies);

				Adopt(result, copy);
				return copy;
			}

			object[] tuple = value as object[];
			return tuple != null ? tuple.Clone() : value;
		}

		/// <summary>
		/// A new object made by a factory (Create..., From..., Generate...): it takes the values of
		/// the object it is made from, if any, and stores the factory's arguments by name.
		/// </summary>
		internal static IntPtr Produce(string kind, HandleRef source, params object[] keysAndValues)
		{
			lock(sync_)
			{
				NativeObject result = Create(kind);
				NativeObject origin = Find(source);

				if(origin != null)
				{
					foreach(KeyValuePair<string, object> entry in origin.Bag)
					{
						NativeObject item = entry.Value as NativeObject;
						if(entry.Key != "Parent" && (item == null || item.Owner != origin))
							result.Bag[entry.Key] = entry.Value;
					}
				}

				Assign(result, keysAndValues);
				return result.Handle;
			}
		}

		// ------------------------------------------------------------------ files

		/// <summary>
		/// Loads an object of a kind from a file found through the file systems. A missing file
		/// leaves a pending FileNotFoundException and returns zero.
		/// </summary>
		internal static IntPtr Load(string kind, string path)
		{
			lock(sync_)
			{
				if(!FileSystems.Exists(path))
				{
					PendingException.Set(new FileNotFoundException("File not found: " + path, path));
					return IntPtr.Zero;
				}

				NativeObject result = Create(kind);
				result.Bag["Path"] = path;
				return result.Handle;
			}
		}

		/// <summary>
		/// Saves an object to a file through the file systems. A failure is left pending.
		/// </summary>
		internal static void Save(HandleRef self, string path)
		{
			lock(sync_)
			{
				if(Find(self) == null)
					return;

				try
				{
					using(Stream stream = FileSystems.OpenStream(path, FileAccess.Write))
					{
					}
				}
				catch(IOException exception)
				{
					PendingException.Set(exception);
				}
				catch(UnauthorizedAccessException exception)
				{
					PendingException.Set(exception);
				}
			}
		}
	}
}
