// Stand-in for the native core library (core.dll): one object of the stand-in's heap, the thing a
// wrapper's handle points at.
namespace Engine.CoreStandIn
{
	using System;
	using System.Collections.Generic;

	/// <summary>
	/// An object of the stand-in's heap: the most derived kind of the native class it stands for, a
	/// property bag, lists keyed by noun, its owner and the objects it owns.
	/// </summary>
	internal sealed class NativeObject
	{
		private readonly IntPtr handle_;
		private readonly string kind_;
		private readonly Dictionary<string, object> bag_ = new Dictionary<string, object>(StringComparer.Ordinal);
		private readonly Dictionary<string, List<object>> lists_ = new Dictionary<string, List<object>>(StringComparer.Ordinal);
		private readonly List<NativeObject> owned_ = new List<NativeObject>();
		private Dictionary<string, KeyValuePair<string, IntPtr>> strings_;

		internal NativeObject(IntPtr handle, string kind)
		{
			handle_ = handle;
			kind_ = kind;
		}

		/// <summary>
		/// The handle the wrappers hold. Handles are never reused.
		/// </summary>
		internal IntPtr Handle
		{
			get { return handle_; }
		}

		/// <summary>
		/// The most derived class name, e.g. "Camera", so type-id questions get the real kind.
		/// </summary>
		internal string Kind
		{
			get { return kind_; }
		}

		/// <summary>
		/// Property values by name. Object references are held as <see cref="NativeObject"/>.
		/// </summary>
		internal Dictionary<string, object> Bag
		{
			get { return bag_; }
		}

		/// <summary>
		/// Lists by noun ("Child", "Material", "Position", ...). Items are objects or values.
		/// </summary>
		internal Dictionary<string, List<object>> Lists
		{
			get { return lists_; }
		}

		/// <summary>
		/// The object that owns this one and deletes it with itself, or null.
		/// </summary>
		internal NativeObject Owner { get; set; }

		/// <summary>
		/// The objects this one owns.
		/// </summary>
		internal List<NativeObject> Owned
		{
			get { return owned_; }
		}

		/// <summary>
		/// True once deleted; the handle then no longer resolves.
		/// </summary>
		internal bool Deleted { get; set; }

		/// <summary>
		/// State kept by hand-written functions (an open archive, pixel memory, ...). Disposed with
		/// the object when it is <see cref="IDisposable"/>.
		/// </summary>
		internal object Payload { get; set; }

		/// <summary>
		/// The unmanaged copy of a string property, made again only when the value changed, so the
		/// pointer stays valid until the value changes or the object is deleted.
		/// </summary>
		internal IntPtr StringSlot(string key, string value, Func<string, IntPtr> allocate)
		{
			if(strings_ == null)
				strings_ = new Dictionary<string, KeyValuePair<string, IntPtr>>(StringComparer.Ordinal);

			KeyValuePair<string, IntPtr> slot;
			if(strings_.TryGetValue(key, out slot))
			{
				if(String.Equals(slot.Key, value, StringComparison.Ordinal))
					return slot.Value;

				System.Runtime.InteropServices.Marshal.FreeHGlobal(slot.Value);
			}

			IntPtr memory = allocate(value);
			strings_[key] = new KeyValuePair<string, IntPtr>(value, memory);
			return memory;
		}

		/// <summary>
		/// Frees every unmanaged string of this object.
		/// </summary>
		internal void FreeStrings()
		{
			if(strings_ == null)
				return;

			foreach(KeyValuePair<string, IntPtr> slot in strings_.Values)
				System.Runtime.InteropServices.Marshal.FreeHGlobal(slot.Value);

			strings_ = null;
		}
	}
}
