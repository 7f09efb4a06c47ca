/*
 * Wraps a native emitter group in a managed proxy and exposes its emitters through a live,
 * read-only collection. Each EmitterGroup holds a native handle and an ownership flag. Only an
 * owning proxy deletes the native object, on Dispose or finalization. Non-owning proxies are
 * cached per pointer in a static dictionary, so repeated lookups usually return the same instance.
 * Equality and hashing go by handle rather than by proxy identity. EmitterCollection keeps no data
 * of its own: every count, index and element read goes back through the owner's private native
 * calls, so each read reflects the native state at that moment.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Collections.Generic;

namespace Engine
{
    namespace Graphics
    {
        public class EmitterGroup : IDisposable
        {
            /// <summary>
            /// Cache of non-owning proxies keyed by native pointer, shared by all instances and
            /// created lazily in GetProxy; owning proxies are never stored here.
            /// </summary>
            private static Dictionary<IntPtr, EmitterGroup> proxies;
            /// <summary>
            /// Native pointer; it becomes IntPtr.Zero once Dispose has run, which is exactly what
            /// IsDisposed tests.
            /// </summary>
            private HandleRef swigCPtr;

            [EditorBrowsable(EditorBrowsableState.Never)]
            internal bool swigCMemOwn;

            /// <summary>
            /// Created on first access to Emitters and reused afterwards.
            /// </summary>
            private EmitterCollection emitters_;

            [EditorBrowsable(EditorBrowsableState.Never)]
            internal EmitterGroup(IntPtr cPtr, bool cMemoryOwn)
            {
                swigCMemOwn = cMemoryOwn;
                swigCPtr = new HandleRef(this, cPtr);
                // A non-owning proxy has nothing to free, so its finalizer is suppressed
                // immediately.
                if (!swigCMemOwn)
                    GC.SuppressFinalize(this);
            }

            [EditorBrowsable(EditorBrowsableState.Never)]
            internal static HandleRef GetCPtr(EmitterGroup obj)
            {
                // A null proxy maps to a HandleRef wrapping IntPtr.Zero, so native calls receive a
                // null pointer.
                if ((object)obj != null)
                    return obj.swigCPtr;
                return new HandleRef(null, IntPtr.Zero);
            }

            [EditorBrowsable(EditorBrowsableState.Never)]
            internal void OwnCMemory()
            {
                // Taking ownership removes this handle from the non-owning cache, so later
                // GetProxy calls for the same pointer build a fresh non-owning proxy instead of
                // returning this one. The finalizer is re-enabled so the native object is deleted
                // even without Dispose.
                if (!swigCMemOwn)
                {
                    InvalidateProxy(swigCPtr.Handle);
                    swigCMemOwn = true;
                    GC.ReRegisterForFinalize(this);
                }
            }

            [EditorBrowsable(EditorBrowsableState.Never)]
            internal void DisownCMemory()
            {
                // Giving up ownership leaves the handle intact, so the proxy stays usable, but
                // Dispose(bool) will no longer call Delete and the finalizer is turned off.
                if (swigCMemOwn)
                {
                    swigCMemOwn = false;
                    GC.SuppressFinalize(this);
                }
            }

            public void Dispose()
            {
                // Ownership and handle are captured first because Dispose(true) clears both.
                bool ownedMemory = swigCMemOwn;
                IntPtr handle = swigCPtr.Handle;
                Dispose(true);
                // An owning proxy was never cached, so only its finalizer needs cancelling. A
                // non-owning one is removed from the cache so GetProxy will not hand out a
                // disposed instance for that pointer.
                if (ownedMemory)
                {
                    GC.SuppressFinalize(this);
                    return;
                }
                InvalidateProxy(handle);
            }

            protected virtual void Dispose(bool disposing)
            {
                // A zero handle means already disposed, which makes repeated calls a no-op.
                if (swigCPtr.Handle != IntPtr.Zero)
                {
                    if (swigCMemOwn)
                    {
                        // Only owned memory is deleted; clearing the flag keeps a later call from
                        // deleting again.
                        Delete();
                        swigCMemOwn = false;
                    }
                    // Clearing the handle is what marks the proxy as disposed for IsDisposed,
                    // equality and hashing.
                    swigCPtr = new HandleRef(null, IntPtr.Zero);
                }
            }

            [Browsable(false)]
            [Engine.Framework.NonSerializable]
            public bool IsDisposed
            {
                get
                {
                    return swigCPtr.Handle == IntPtr.Zero;
                }
            }

            public static bool operator ==(EmitterGroup lhs, EmitterGroup rhs)
            {
                // The same reference, including two nulls, is equal. Otherwise two proxies are
                // equal when they wrap the same native pointer, so an owning and a cached proxy of
                // one object compare equal, as do any two disposed proxies (both zero).
                if ((object)lhs == (object)rhs)
                    return true;
                if ((object)lhs == null || (object)rhs == null)
                    return false;
                return lhs.swigCPtr.Handle == rhs.swigCPtr.Handle;
            }

            public static bool operator !=(EmitterGroup lhs, EmitterGroup rhs)
            {
                return !(lhs == rhs);
            }

            public override bool Equals(object other)
            {
                return this == other as EmitterGroup;
            }

            public override int GetHashCode()
            {
                // The hash follows the handle, so after disposal it becomes that of IntPtr.Zero.
                return swigCPtr.Handle.GetHashCode();
            }

            [EditorBrowsable(EditorBrowsableState.Never)]
            internal static EmitterGroup GetProxy(IntPtr cPtr, bool cMemoryOwn)
            {
                // A zero pointer yields null, and owning requests bypass the cache and always get
                // a new proxy.
                if (cPtr == IntPtr.Zero)
                    return null;
                if (cMemoryOwn)
                    return new EmitterGroup(cPtr, true);
                if (proxies == null)
                    proxies = new Dictionary<IntPtr, EmitterGroup>();
                EmitterGroup proxy;
                if (!proxies.TryGetValue(cPtr, out proxy))
                {
                    proxy = new EmitterGroup(cPtr, false);
                    // When the cache holds 1024 entries it is emptied entirely before the new one
                    // is added. Proxies already handed out keep working, and since equality is by
                    // handle, a newer proxy for the same pointer still equals them.
                    if (proxies.Count >= 1024)
                        proxies.Clear();
                    proxies.Add(cPtr, proxy);
                }
                return proxy;
            }

            [EditorBrowsable(EditorBrowsableState.Never)]
            internal virtual void InvalidateProxy(IntPtr cPtr)
            {
                // Zero handles are never cached, so they are skipped.
                if (cPtr != IntPtr.Zero && proxies != null)
                    proxies.Remove(cPtr);
            }

            ~EmitterGroup()
            {
                // Finalizer path; Dispose(bool) deletes the native object only if ownership is
                // still held.
                Dispose(false);
            }

            internal virtual void Delete()
            {
                Intermediary.delete_EmitterGroup(swigCPtr);
            }
            
            /// <summary>
            /// The parameterless constructor is private, so outside code cannot create a proxy
            /// without a native pointer.
            /// </summary>
            private EmitterGroup()
            {
            }

            /// <summary>
            /// The name of the group.
            /// </summary>
            public string Name
            {
                get
                {
                    return GetName();
                }
            }

            /// <summary>
            /// An interface to access the EmitterGroup's emitters.
            /// </summary>
            public EmitterCollection Emitters
            {
                get
                {
                    // Built lazily around this group; the collection itself holds only the owner
                    // reference.
                    if (emitters_ == null)
                        emitters_ = new EmitterCollection(this);
                    return emitters_;
                }
            }
           
            private string GetName()
            {
                // The native call returns a character pointer whose text is copied into a managed
                // string as ANSI.
                return Marshal.PtrToStringAnsi(Intermediary.EmitterGroup_GetName(swigCPtr));
            }

            private int GetEmitterCount()
            {
                return Intermediary.EmitterGroup_GetEmitterCount(swigCPtr);
            }

            private int GetIndexOfEmitter(Emitter emitter)
            {
                return Intermediary.EmitterGroup_GetIndexOfEmitter(swigCPtr, Emitter.GetCPtr(emitter));
            }

            private Emitter GetEmitter(int index)
            {
                System.IntPtr cPtr = Intermediary.EmitterGroup_GetEmitter(swigCPtr, index);
                // Emitters come back as non-owning proxies, so the group keeps responsibility for
                // deleting them; a zero pointer becomes null.
                return (cPtr == System.IntPtr.Zero) ? null : Emitter.GetProxy(cPtr, false);
            }

            private Emitter FindEmitter(string name)
            {
                System.IntPtr cPtr = Intermediary.EmitterGroup_FindEmitter(swigCPtr, name);
                // Same null and ownership rules as GetEmitter; the native side decides which
                // emitter matches the name.
                return (cPtr == System.IntPtr.Zero) ? null : Emitter.GetProxy(cPtr, false);
            }

            /// <summary>
            /// A helper class to interface with the EmitterGroup's Emitter collection.
            /// </summary>
            [System.ComponentModel.Editor("Gde.Editors.CollectionEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
            [System.ComponentModel.Browsable(false)]
            public sealed class EmitterCollection : ICollection<Emitter>, System.Collections.ICollection
            {
                /// <summary>
                /// The group whose native emitters this view reads; counts and elements are never
                /// cached here.
                /// </summary>
                private EmitterGroup owner_;

                internal EmitterCollection(EmitterGroup owner)
                {
                    owner_ = owner;
                }

                IEnumerator<Emitter> IEnumerable<Emitter>.GetEnumerator()
                {
                    // The count is read once when enumeration starts, and each element is fetched
                    // from native only as the loop reaches it.
                    int n = owner_.GetEmitterCount();
                    for (int i = 0; i < n; i++)
                        yield return owner_.GetEmitter(i);
                }

                System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
                {
                    return ((IEnumerable<Emitter>)this).GetEnumerator();
                }

                /// <summary>
                /// Whether the collection is empty.
                /// </summary>
                public bool IsEmpty
                {
                    get
                    {
                        // Asks the native side for the count on every call.
                        return owner_.GetEmitterCount() == 0;
                    }
                }

                /// <summary>
                /// How many elements are in the collection.
                /// </summary>
                public int Count
                {
                    get
                    {
                        return owner_.GetEmitterCount();
                    }
                }

                bool System.Collections.ICollection.IsSynchronized
                {
                    get
                    {
                        return false;
                    }
                }

                object System.Collections.ICollection.SyncRoot
                {
                    get
                    {
                        // Not synchronized; SyncRoot is the collection itself for callers that
                        // lock externally.
                        return this;
                    }
                }

                /// <summary>
                /// Whether the collection is read-only.
                /// </summary>
                public bool IsReadOnly
                {
                    get
                    {
                        // Always read-only: the generic Add, Clear and Remove below throw
                        // NotSupportedException.
                        return true;
                    }
                }

                /// <summary>
                /// Returns the first Emitter found with a the specified name.
                /// </summary>
                /// <returns> The Emitter to find or null if there is no element with a matching name. </returns>
                public Emitter FindByName(string name)
                {
                    return owner_.FindEmitter(name);
                }

                void ICollection<Emitter>.Add(Emitter item)
                {
                    throw new NotSupportedException();
                }

                void ICollection<Emitter>.Clear()
                {
                    throw new NotSupportedException();
                }

                bool ICollection<Emitter>.Remove(Emitter item)
                {
                    throw new NotSupportedException();
                }

                /// <summary>
                /// Returns whether the collection contains the specified Emitter.
                /// </summary>
                public bool Contains(Emitter item)
                {
                    // Membership is decided by the native index lookup; any non-negative index
                    // counts as present.
                    return owner_.GetIndexOfEmitter(item) >= 0;
                }

                /// <summary>
                /// Copies the contents of the collection into the specified array.
                /// </summary>
                public void CopyTo(Emitter[] array, int arrayIndex)
                {
                    int n = owner_.GetEmitterCount();
                    // The destination must have room for every element from arrayIndex on. With 3
                    // emitters and a 5-slot array, arrayIndex 2 fits (2+3=5) while 3 throws (6>5).
                    if (array.Rank != 1 || arrayIndex < 0 || arrayIndex + n > array.Length)
                        throw new ArgumentOutOfRangeException("arrayIndex");
                    for (int i = 0; i < n; i++)
                        array[arrayIndex + i] = owner_.GetEmitter(i);
                }

                void System.Collections.ICollection.CopyTo(Array array, int arrayIndex)
                {
                    int n = owner_.GetEmitterCount();
                    // Same bounds rule as the typed overload; SetValue accepts any one-dimensional
                    // array whose element type can hold an Emitter.
                    if (array.Rank != 1 || arrayIndex < 0 || arrayIndex + n > array.Length)
                        throw new ArgumentOutOfRangeException("arrayIndex");
                    for (int i = 0; i < n; i++)
                        array.SetValue(owner_.GetEmitter(i), arrayIndex + i);
                }

                /// <summary>
                /// Returns the index of the specified Emitter, or -1 if the Emitter is not found.
                /// </summary>
                public int IndexOf(Emitter item)
                {
                    return owner_.GetIndexOfEmitter(item);
                }

                /// <summary>
                /// Access the element at the specified index.
                /// </summary>
                public Emitter this[int index]
                {
                    get
                    {
                        // Bounds are checked against the live native count before fetching, so an
                        // out-of-range index throws here and never reaches the native call.
                        if (index < 0 || index >= owner_.GetEmitterCount())
                            throw new ArgumentOutOfRangeException("index");
                        return owner_.GetEmitter(index);
                    }
                }

                /// <summary>
                /// Returns the elements of the collection as an array.
                /// </summary>
                public Emitter[] ToArray()
                {
                    // Snapshot of the current emitters; later native changes do not alter the
                    // returned array.
                    int n = owner_.GetEmitterCount();
                    Emitter[] array = new Emitter[n];
                    for (int i = 0; i < n; i++)
                        array[i] = owner_.GetEmitter(i);
                    return array;
                }
            }
        }
    }
}
