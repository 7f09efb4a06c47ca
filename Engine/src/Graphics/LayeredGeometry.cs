/*
 * Wraps a native layered-geometry object behind the Intermediary interop calls, keeping its
 * address in swigCPtr and an ownership flag that decides whether Dispose deletes the native
 * object. Static factories and Clone return owning wrappers. Lookups of layers, materials, maps
 * and shaders return non-owning wrappers, taken from a static cache keyed by native address.
 * Public properties forward to private Get/Set methods that each make one native call, so every
 * read reflects current native state. GeometryLayerCollection presents the layers as a .NET
 * collection: it checks indices and ownership before calling back into the private layer methods,
 * and ownership moves between wrapper and native side on add and remove.
 */
namespace Engine.Graphics;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections;
using System.Runtime.InteropServices;
using Engine.Math;
using Engine.Imaging;

[Editor(
    "Gde.Editors.CollectionEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11",
    "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a"
)]
public class LayeredGeometry: Geometry
{
#region Variables

/// <summary>
/// Cache of non-owning wrappers keyed by native address, shared by every instance. It is created on
/// first use, emptied all at once when it reaches 1024 entries, and accessed without any lock.
/// </summary>
private static Dictionary<IntPtr, LayeredGeometry> proxies;

/// <summary>
/// Address of this object's layered-geometry part, while the base class receives the upcast
/// address. It is reset to zero by Dispose, which makes later disposals do nothing.
/// </summary>
private HandleRef swigCPtr;

/// <summary>
/// Lazily created view over the layers. It stores no layers itself, and each member queries the
/// native object.
/// </summary>
GeometryLayerCollection layers_;

#endregion
#region Constructors

[EditorBrowsable( EditorBrowsableState.Never )]
internal LayeredGeometry( IntPtr cPtr, bool cMemoryOwn ): base( Intermediary.LayeredGeometry_SWIGUpcast( cPtr ), cMemoryOwn )
{
    swigCPtr = new HandleRef( this, cPtr );
}

[EditorBrowsable( EditorBrowsableState.Never )]
internal static HandleRef GetCPtr( LayeredGeometry obj )
{
    // A null wrapper becomes a zero handle, so native calls receive a null pointer rather than the
    // method throwing.
    if( (object) obj != null )
        return obj.swigCPtr;
    return new HandleRef( null, IntPtr.Zero );
}

/// <summary>
/// Both public constructors create a new native object that this wrapper owns.
/// </summary>
public LayeredGeometry( string name ): this( Intermediary.new_LayeredGeometry__SWIG_0( name ), true )
{
}

public LayeredGeometry(): this( Intermediary.new_LayeredGeometry__SWIG_1(), true )
{
}

protected override void Dispose( bool disposing )
{
    // Delete reads swigCPtr, so it must run before the handle is cleared. Clearing the handle lets
    // the finalizer or a second Dispose pass through harmlessly. The base is always called with
    // false, whatever disposing was.
    if( swigCPtr.Handle != IntPtr.Zero )
    {
        // The native object is deleted only when this wrapper owns it.
        if( swigCMemOwn )
        {
            Delete();
            swigCMemOwn = false;
        }
        swigCPtr = new HandleRef( null, IntPtr.Zero );
    }
    base.Dispose( false );
}

#endregion
#region Operators

/// <summary>
/// Two wrappers are equal when they point at the same native object. Two nulls are equal, and one
/// null is never equal to a wrapper.
/// </summary>
public static bool operator == (LayeredGeometry lhs, LayeredGeometry rhs)
{
    if( Object.ReferenceEquals( lhs, rhs ) )
        return true;
    if( (object) lhs == null || (object) rhs == null )
        return false;
    return lhs.swigCPtr.Handle == rhs.swigCPtr.Handle;
}

public static bool operator != (LayeredGeometry lhs, LayeredGeometry rhs)
{
    return !(lhs == rhs);
}

public override bool Equals(object other)
{
    // The as cast yields null for any other type, and a non-null this never equals null, so such
    // objects compare unequal.
    return this == other as LayeredGeometry;
}

public override int GetHashCode()
{
    // Hashes the native address, matching the == operator.
    return swigCPtr.Handle.GetHashCode();
}

#endregion
#region Methods

[EditorBrowsable( EditorBrowsableState.Never )]
internal static LayeredGeometry GetProxy( IntPtr cPtr, bool cMemoryOwn )
{
    // A zero pointer yields null. Owning pointers always get a fresh wrapper and are never cached,
    // while non-owning ones are reused from the cache. Example: when a new address arrives with
    // 1024 entries cached, the cache is emptied and then holds just that one entry.
    if( cPtr == IntPtr.Zero ) {
        return null;
    }
    if( cMemoryOwn ) {
        return new LayeredGeometry( cPtr, true );
    }
    if( proxies == null ) {
        proxies = new Dictionary < IntPtr, LayeredGeometry >();
    }
    LayeredGeometry proxy;
    if( !proxies.TryGetValue( cPtr , out proxy ) )
    {
        proxy = new LayeredGeometry( cPtr, false );
        if (proxies.Count >= 1024)
            proxies.Clear();
        proxies.Add( cPtr, proxy );
    }
    return proxy;
}

[EditorBrowsable( EditorBrowsableState.Never )]
internal override void InvalidateProxy(IntPtr cPtr)
{
    // Drops the cached wrapper for this address, so a later GetProxy for the same address builds a
    // new wrapper.
    if( cPtr != IntPtr.Zero && proxies != null )
        proxies.Remove( cPtr );
}

~LayeredGeometry()
{
    // Finalization takes the same path as Dispose, deleting the native object only if it is still
    // owned.
    Dispose(false);
}

internal override void Delete()
{
  Intermediary.delete_LayeredGeometry( swigCPtr );
}

#endregion
#region Properties

public GeometryLayerCollection Layers {
    get {
        // The collection is created once per wrapper and then reused.
        if( layers_ == null )
            layers_ = new GeometryLayerCollection( this );
        return layers_;
    }
}
#endregion
#region Properties (Parameters)

/// <summary>
/// Each get and set is a separate native call. SetTransformation passes the value by ref to the
/// native side.
/// </summary>
public AffineTransform Transformation
{
    get { return GetTransformation(); }
    set { SetTransformation( value ); }
}

/// <summary>
/// Read-only and recomputed by the native side on every access.
/// </summary>
[Browsable( false )]
public Matrix4 ProjectionMatrix
{ get { return GetProjectionMatrix(); } }

[Browsable( false )]
public int Width
{
    get { return GetWidth(); }
    set { SetWidth( value ); }
}

[Browsable( false )]
public int Height
{
    get { return GetHeight(); }
    set { SetHeight( value ); }
}

[Browsable( false )]
public int TextureWidth
{
    get { return GetTextureWidth(); }
    set { SetTextureWidth( value ); }
}

[Browsable( false )]
public int TextureHeight
{
    get { return GetTextureHeight(); }
    set { SetTextureHeight( value ); }
}

[Browsable( false )]
public Material Material { get { return GetMaterial(); } }

public Color3 Color
{
    get { return GetColor(); }
    set { SetColor( value ); }
}

[Editor(
    "Gde.Editors.NumberEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11",
    "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a"
)]
[TypeConverter( typeof( PercentageConverter ) )]
[Percentage]
public float Opacity
{
    get { return GetOpacity(); }
    set { SetOpacity( value ); }
}

public Map ColorMap
{
    get { return GetColorMap(); }
    set {
        // Null may be assigned. A map that already has an owner is refused with
        // InvalidOperationException unless it is the map already set. Assigning hands ownership of
        // the map to the native geometry.
        if( value != null && value.HasOwner && value != GetColorMap() )
            throw new InvalidOperationException();
        SetColorMap( value );
    }
}

public BlendMode BlendMode
{
    get { return GetBlendMode(); }
    set { SetBlendMode( value ); }
}

[Editor(
    "Gde.Editors.NumberEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11",
    "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a"
)]
[TypeConverter( typeof( PercentageConverter ) )]
[Percentage]
public float AlphaThreshold
{
    get { return GetAlphaThreshold(); }
    set { SetAlphaThreshold( value ); }
}

[Editor(
    "Gde.Editors.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11",
    "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a"
)]
public bool AlphaToCoverage
{
    get { return GetAlphaToCoverage(); }
    set { SetAlphaToCoverage( value ); }
}

public Shader Shader
{
    get { return GetShader(); }
    set {
        // Applies the same ownership check as ColorMap: null is allowed, and a shader owned
        // elsewhere is refused unless it is the current one.
        if( value != null && value.HasOwner && value != GetShader() )
            throw new InvalidOperationException();
        SetShader( value );
    }
}

#endregion
#region Static methods

public static LayeredGeometry FromGeometry(Geometry geometry)
{
    // Like the other factories, this returns an owning wrapper, or null when the native call
    // returns zero.
    IntPtr p = Intermediary.LayeredGeometry_FromGeometry(Geometry.GetCPtr( geometry ));
    LayeredGeometry ret = (p == IntPtr.Zero) ? null : LayeredGeometry.GetProxy(p, true);
    return ret;
}

public static LayeredGeometry CreateFrom(LayeredImage layeredImage, int padding, bool pow2)
{
    IntPtr p = Intermediary.LayeredGeometry_CreateFrom__SWIG_0(LayeredImage.GetCPtr( layeredImage ), padding, pow2);
    LayeredGeometry ret = (p == IntPtr.Zero) ? null : LayeredGeometry.GetProxy(p, true);
    return ret;
}

public static LayeredGeometry CreateFrom(LayeredImage layeredImage, int padding)
{
    IntPtr p = Intermediary.LayeredGeometry_CreateFrom__SWIG_1(LayeredImage.GetCPtr( layeredImage ), padding);
    LayeredGeometry ret = (p == IntPtr.Zero) ? null : LayeredGeometry.GetProxy(p, true);
    return ret;
}

public static LayeredGeometry FromLayeredImage(LayeredImage layeredImage)
{
    IntPtr p = Intermediary.LayeredGeometry_FromLayeredImage(LayeredImage.GetCPtr( layeredImage ));
    LayeredGeometry ret = (p == IntPtr.Zero) ? null : LayeredGeometry.GetProxy(p, true);
    return ret;
}

public static LayeredGeometry Load(string path)
{
    // The native side records failures as a pending exception, which is rethrown here after the
    // wrapper has been built.
    IntPtr p = Intermediary.LayeredGeometry_Load(path);
    LayeredGeometry ret = (p == IntPtr.Zero) ? null : LayeredGeometry.GetProxy(p, true);
    if( Intermediary.SWIGPendingException.Pending )
        throw Intermediary.SWIGPendingException.Retrieve();
    return ret;
}

/// <summary>
/// The overloads with fewer arguments call separate native entry points, which take only the
/// arguments given.
/// </summary>
public static LayeredGeometry Import(string path, int padding, bool pow2)
{
    IntPtr p = Intermediary.LayeredGeometry_Import__SWIG_0(path, padding, pow2);
    LayeredGeometry ret = (p == IntPtr.Zero) ? null : LayeredGeometry.GetProxy(p, true);
    if( Intermediary.SWIGPendingException.Pending )
        throw Intermediary.SWIGPendingException.Retrieve();
    return ret;
}

public static LayeredGeometry Import(string path, int padding)
{
    IntPtr p = Intermediary.LayeredGeometry_Import__SWIG_1(path, padding);
    LayeredGeometry ret = (p == IntPtr.Zero) ? null : LayeredGeometry.GetProxy(p, true);
    if( Intermediary.SWIGPendingException.Pending )
        throw Intermediary.SWIGPendingException.Retrieve();
    return ret;
}

public static LayeredGeometry Import(string path)
{
    IntPtr p = Intermediary.LayeredGeometry_Import__SWIG_2(path);
    LayeredGeometry ret = (p == IntPtr.Zero) ? null : LayeredGeometry.GetProxy(p, true);
    if( Intermediary.SWIGPendingException.Pending )
        throw Intermediary.SWIGPendingException.Retrieve();
    return ret;
}

#endregion
#region Overriden methods

public override Geometry Clone()
{
    // The copy is a new native object owned by the returned wrapper.
    IntPtr p = Intermediary.LayeredGeometry_Clone(swigCPtr);
    LayeredGeometry ret = (p == IntPtr.Zero) ? null : LayeredGeometry.GetProxy(p, true);
    return ret;
}

#endregion
#region Layers Methods

private int GetLayerCount()
{
    return Intermediary.LayeredGeometry_GetLayerCount(swigCPtr);
}

private int GetIndexOfLayer(GeometryLayer layer)
{
    return Intermediary.LayeredGeometry_GetIndexOfLayer(swigCPtr, GeometryLayer.GetCPtr( layer ));
}

/// <summary>
/// Layers are returned as non-owning wrappers because the geometry keeps ownership of them.
/// </summary>
private GeometryLayer GetLayer(int index)
{
    IntPtr p = Intermediary.LayeredGeometry_GetLayer__SWIG_0(swigCPtr, index);
    GeometryLayer ret = (p == IntPtr.Zero) ? null : GeometryLayer.GetProxy(p, false);
    return ret;
}

private GeometryLayer GetLayer(string name)
{
    IntPtr p = Intermediary.LayeredGeometry_GetLayer__SWIG_1(swigCPtr, name);
    GeometryLayer ret = (p == IntPtr.Zero) ? null : GeometryLayer.GetProxy(p, false);
    return ret;
}

/// <summary>
/// Returns null when the native call finds no layer for the given coordinates.
/// </summary>
public GeometryLayer GetLayerAt(int x, int y)
{
    IntPtr p = Intermediary.LayeredGeometry_GetLayerAt(swigCPtr, x, y);
    GeometryLayer ret = (p == IntPtr.Zero) ? null : GeometryLayer.GetProxy(p, false);
    return ret;
}

/// <summary>
/// The layer's native memory is handed over to the geometry, so the wrapper no longer deletes it.
/// </summary>
private void AddLayer(GeometryLayer DISOWN)
{
    Intermediary.LayeredGeometry_AddLayer(swigCPtr, GeometryLayer.GetCPtrAndDisownCMemory( DISOWN ));
}

private void InsertLayer(int index, GeometryLayer DISOWN)
{
    Intermediary.LayeredGeometry_InsertLayer(swigCPtr, index, GeometryLayer.GetCPtrAndDisownCMemory( DISOWN ));
}

/// <summary>
/// Ownership moves back to the wrapper, which is tied to this geometry during the call. The native
/// result says whether the layer was found.
/// </summary>
private bool RemoveLayer(GeometryLayer OWN)
{
    return Intermediary.LayeredGeometry_RemoveLayer(swigCPtr, GeometryLayer.GetCPtrAndOwnCMemory( OWN, this ));
}

private void RemoveLayerAt(int index)
{
    Intermediary.LayeredGeometry_RemoveLayerAt(swigCPtr, index);
}

private void ClearLayers()
{
    Intermediary.LayeredGeometry_ClearLayers(swigCPtr);
}

public void ImportLayers(LayeredImage layeredImage, TextureAtlas textureAtlas)
{
    Intermediary.LayeredGeometry_ImportLayers(swigCPtr, LayeredImage.GetCPtr( layeredImage ), TextureAtlas.GetCPtr( textureAtlas ));
}

/// <summary>
/// Gives the geometry's layers the places of the layered image's layers of the same names, with
/// texture coordinates in the texture image; with addLayers the image's layers are added as new
/// geometry layers after the existing ones.
/// </summary>
public void Apply(LayeredImage layeredImage, LayeredImage textureImage, bool addLayers)
{
    Intermediary.LayeredGeometry_Apply(swigCPtr, LayeredImage.GetCPtr( layeredImage ), LayeredImage.GetCPtr( textureImage ), addLayers);
}
#endregion
#region Parameters methods

private AffineTransform GetTransformation()
{
    return Intermediary.LayeredGeometry_GetTransformation(swigCPtr);
}

private void SetTransformation(AffineTransform transformation)
{
    Intermediary.LayeredGeometry_SetTransformation(swigCPtr, ref transformation);
}

private Matrix4 GetProjectionMatrix()
{
    return Intermediary.LayeredGeometry_GetProjectionMatrix(swigCPtr);
}

private int GetWidth()
{
    return Intermediary.LayeredGeometry_GetWidth(swigCPtr);
}

private void SetWidth(int width)
{
    Intermediary.LayeredGeometry_SetWidth(swigCPtr, width);
}

private int GetHeight()
{
    return Intermediary.LayeredGeometry_GetHeight(swigCPtr);
}

private void SetHeight(int height)
{
    Intermediary.LayeredGeometry_SetHeight(swigCPtr, height);
}

public void SetSize(int width, int height)
{
    Intermediary.LayeredGeometry_SetSize(swigCPtr, width, height);
}

private int GetTextureWidth()
{
    return Intermediary.LayeredGeometry_GetTextureWidth(swigCPtr);
}

private void SetTextureWidth(int width)
{
    Intermediary.LayeredGeometry_SetTextureWidth(swigCPtr, width);
}

private int GetTextureHeight()
{
    return Intermediary.LayeredGeometry_GetTextureHeight(swigCPtr);
}

private void SetTextureHeight(int height)
{
    Intermediary.LayeredGeometry_SetTextureHeight(swigCPtr, height);
}

public void SetTextureSize(int width, int height)
{
    Intermediary.LayeredGeometry_SetTextureSize(swigCPtr, width, height);
}

private Material GetMaterial()
{
    IntPtr p = Intermediary.LayeredGeometry_GetMaterial(swigCPtr);
    Material ret = (p == IntPtr.Zero) ? null : Material.GetProxy(p, false);
    return ret;
}

private Color3 GetColor()
{
    return Intermediary.LayeredGeometry_GetColor(swigCPtr);
}

private void SetColor(Color3 color)
{
    Intermediary.LayeredGeometry_SetColor(swigCPtr, ref color);
}

private float GetOpacity()
{
    return Intermediary.LayeredGeometry_GetOpacity(swigCPtr);
}

private void SetOpacity(float opacity)
{
    Intermediary.LayeredGeometry_SetOpacity(swigCPtr, opacity);
}

/// <summary>
/// Picks the wrapper class from the native type id, so callers get a RenderBuffer or
/// RenderTargetMap where one applies. An unrecognised id yields null, even when the pointer is
/// non-zero.
/// </summary>
private Map GetColorMap()
{
    IntPtr p = Intermediary.LayeredGeometry_GetColorMap(swigCPtr);
    Map ret = null;
    if( p != IntPtr.Zero ) {
    switch(TypeId.GetMapTypeId(p)) {
    case TypeId.MapTypeId.Map: ret = Map.GetProxy(p, false); break;
    case TypeId.MapTypeId.RenderBuffer: ret = RenderBuffer.GetProxy(p, false); break;
    case TypeId.MapTypeId.RenderTargetMap: ret = RenderTargetMap.GetProxy(p, false); break;
    default: break;
    }
    }
    return ret;
}

private void SetColorMap(Map DISOWN)
{
    Intermediary.LayeredGeometry_SetColorMap__SWIG_0(swigCPtr, Map.GetCPtrAndDisownCMemory( DISOWN ));
}

private void SetColorMap(string name)
{
    Intermediary.LayeredGeometry_SetColorMap__SWIG_1(swigCPtr, name);
}

private BlendMode GetBlendMode()
{
    // The enum travels to and from the native side as its integer value, in both directions.
    return (BlendMode)Intermediary.LayeredGeometry_GetBlendMode(swigCPtr);
}

private void SetBlendMode(BlendMode blendMode)
{
    Intermediary.LayeredGeometry_SetBlendMode(swigCPtr, (int)blendMode);
}

private float GetAlphaThreshold()
{
    return Intermediary.LayeredGeometry_GetAlphaThreshold(swigCPtr);
}

private void SetAlphaThreshold(float alphaThreshold)
{
    Intermediary.LayeredGeometry_SetAlphaThreshold(swigCPtr, alphaThreshold);
}

private bool GetAlphaToCoverage()
{
    return Intermediary.LayeredGeometry_GetAlphaToCoverage(swigCPtr);
}

private void SetAlphaToCoverage(bool alphaToCoverage)
{
    Intermediary.LayeredGeometry_SetAlphaToCoverage(swigCPtr, alphaToCoverage);
}

private Shader GetShader()
{
    IntPtr p = Intermediary.LayeredGeometry_GetShader(swigCPtr);
    Shader ret = (p == IntPtr.Zero) ? null : Shader.GetProxy(p, false);
    return ret;
}

private void SetShader(Shader DISOWN)
{
    Intermediary.LayeredGeometry_SetShader__SWIG_0(swigCPtr, Shader.GetCPtrAndDisownCMemory( DISOWN ));
}

private void SetShader(string name)
{
    Intermediary.LayeredGeometry_SetShader__SWIG_1(swigCPtr, name);
}
#endregion
#region Rendering

public void Render()
{
    Intermediary.LayeredGeometry_Render__SWIG_0(swigCPtr);
}

public void Render(Renderer renderer)
{
    Intermediary.LayeredGeometry_Render__SWIG_1(swigCPtr, Renderer.GetCPtr( renderer ));
}
#endregion
#region Children classes

[Editor(
    "Gde.Editors.CollectionEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11",
    "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a"
)]
public sealed class GeometryLayerCollection:
    ICollection<GeometryLayer>, ICollection
{
#region Variables

/// <summary>
/// All state lives in the owning geometry, which this collection only forwards to.
/// </summary>
private LayeredGeometry owner_;

#endregion
#region Constructor

internal GeometryLayerCollection( LayeredGeometry owner )
{ owner_ = owner; }

#endregion
#region IEnumerable<GeometryLayer> implementation

IEnumerator<GeometryLayer> IEnumerable < GeometryLayer > . GetEnumerator()
{
    // The count is read once at the start, so layers added during enumeration are not visited.
    for (int i = 0, n = owner_.GetLayerCount(); i < n; i++)
        yield return owner_.GetLayer(i);
}

IEnumerator IEnumerable.GetEnumerator()
{
    return ((IEnumerable < GeometryLayer >) this).GetEnumerator();
}

#endregion
#region ICollection<GeometryLayer> interface

public bool IsEmpty
{ get { return owner_.GetLayerCount() == 0; } }

public int Count
{ get { return owner_.GetLayerCount(); } }

/// <summary>
/// No locking is done, and the collection itself serves as the sync root.
/// </summary>
bool ICollection.IsSynchronized
{ get { return false; } }

object ICollection.SyncRoot
{ get { return this; } }

public bool IsReadOnly
{ get { return false; } }

public void Add(GeometryLayer item)
{
    // Null, or a layer that already has an owner, is refused with InvalidOperationException, so a
    // layer cannot be added to two geometries.
    if( item == null || item.HasOwner )
        throw new InvalidOperationException();
    owner_.AddLayer( item );
}

public void AddRange(IEnumerable < GeometryLayer > collection)
{
    // Stops at the first invalid item, and the items added before it stay in the collection.
    foreach( GeometryLayer item in collection )
        Add( item );
}

public void Insert(int index, GeometryLayer item)
{
    // index may equal the count, which appends the layer. With 3 layers, 0 through 3 are accepted
    // and 4 throws.
    if( index < 0 || index > owner_.GetLayerCount() )
        throw new ArgumentOutOfRangeException( "index" );
    if( item == null || item.HasOwner )
        throw new InvalidOperationException();
    owner_.InsertLayer( index, item );
}

public void Clear()
{
    owner_.ClearLayers();
}

public bool Contains(GeometryLayer item)
{
    // The native index lookup returns a negative value for a layer that is not present.
    return owner_.GetIndexOfLayer( item ) >= 0;
}

public bool ContainsNamedItem(string name)
{
    return owner_.GetLayer( name ) != null;
}

public void CopyTo(GeometryLayer[] array, int arrayIndex)
{
    int count = owner_.GetLayerCount();
    // The whole collection must fit in the array. With 3 layers and an array of length 5,
    // arrayIndex may be 0 to 2, and 3 throws because 3 + 3 > 5.
    if( array.Rank != 1 || arrayIndex < 0 || arrayIndex + count > array.Length )
        throw new ArgumentOutOfRangeException( "arrayIndex" );
    for( int i = 0; i < count; i++ )
        array[ arrayIndex + i ] = owner_.GetLayer( i );
}

void ICollection.CopyTo(Array array, int arrayIndex)
{
    int count = owner_.GetLayerCount();
    // Same bounds rule as the typed CopyTo, but elements are stored through Array.SetValue.
    if( array.Rank != 1 || arrayIndex < 0 || arrayIndex + count > array.Length )
        throw new ArgumentOutOfRangeException( "arrayIndex" );
    for( int i = 0; i < count; i++ )
        array.SetValue( owner_.GetLayer( i ), arrayIndex + i );
}

#endregion
#region IList<GeometryLayer> interface

public bool Remove(GeometryLayer item)
{
    // No argument check is done here, and the native result is returned as is.
    return owner_.RemoveLayer( item );
}

public void RemoveAt(int index)
{
    // Valid indices are 0 through count minus 1.
    if( index < 0 || index >= owner_.GetLayerCount() )
        throw new ArgumentOutOfRangeException( "index" );
    owner_.RemoveLayerAt( index );
}

public int IndexOf(GeometryLayer item)
{
    return owner_.GetIndexOfLayer( item );
}

public GeometryLayer this [int index]
{
    get {
        if( index < 0 || index >= owner_.GetLayerCount() )
            throw new ArgumentOutOfRangeException( "index" );
        return owner_.GetLayer( index );
    }
}

public GeometryLayer this [string name]
{
    get {
        // A missing name throws ArgumentException here, while TryGetNamedItem returns null
        // instead.
        GeometryLayer item = owner_.GetLayer( name );
        if( item == null )
            throw new ArgumentException( "Invalid key", "name" );
        return item;
    }
}

public GeometryLayer TryGetNamedItem(string name)
{
    return owner_.GetLayer( name );
}

public GeometryLayer[] ToArray()
{
    // Takes a snapshot: later changes to the layers do not affect the returned array.
    int count = owner_.GetLayerCount();
    GeometryLayer[] items = new GeometryLayer[ count ];
    for( int i = 0; i < count; i++ )
        items[ i ] = owner_.GetLayer( i );
    return items;
}

#endregion
}

#endregion
}
