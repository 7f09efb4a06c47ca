/*
 * Wraps a native debug-drawing object behind a managed handle and forwards every property access
 * and draw call to Intermediary with that handle. The swigCMemOwn flag decides who frees the
 * native object: an owning wrapper deletes it on Dispose or finalization, while a non-owning
 * wrapper only drops its handle. Non-owning wrappers are kept in a static dictionary keyed by
 * native address, so repeated lookups of one address return one wrapper until the cache is
 * cleared. Draw overloads that take a Color4 split it into a Color3 and an opacity, then call the
 * Color3 overloads, which make the native call. Equality and hashing use the native address, not
 * the managed reference.
 */
namespace Engine.Graphics
{
  using Framework;
  using Imaging;
  using Math;
  using System;
  using System.Collections.Generic;
  using System.ComponentModel;

  public class DebugDrawer : IDisposable
  {
    /// <summary>
    /// Cache of non-owning wrappers shared by all instances and keyed by native address. It is
    /// created on first use in GetProxy, entries are removed by InvalidateProxy, and it is emptied
    /// whenever it holds 1024 entries. Owning wrappers are never stored here.
    /// </summary>
    private static Dictionary<IntPtr, DebugDrawer> proxies;
    /// <summary>
    /// HandleRef pairs the native address with this wrapper, so the wrapper stays reachable during
    /// each interop call that receives it. A zero handle means the wrapper is disposed; IsDisposed
    /// and Dispose(bool) both test for that.
    /// </summary>
    private global::System.Runtime.InteropServices.HandleRef swigCPtr;
    [EditorBrowsable(EditorBrowsableState .Never)]
    internal bool swigCMemOwn;
    [EditorBrowsable(EditorBrowsableState .Never)]
    internal DebugDrawer(IntPtr cPtr, bool cMemoryOwn) {
      swigCMemOwn = cMemoryOwn;
      swigCPtr = new global::System.Runtime.InteropServices.HandleRef(this, cPtr);
      if (!swigCMemOwn)
        GC.SuppressFinalize(this);
    }
    [EditorBrowsable(EditorBrowsableState .Never)]
    internal static global::System.Runtime.InteropServices.HandleRef GetCPtr(DebugDrawer obj) {
      // A null wrapper maps to a zero handle rather than throwing, so callers can pass null
      // through to native calls as an empty pointer.
      return ((object)obj == null) ? new global::System.Runtime.InteropServices.HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
    }
    [EditorBrowsable(EditorBrowsableState .Never)]
    internal void OwnCMemory() {
      if (!swigCMemOwn) {
        InvalidateProxy(swigCPtr.Handle);
        swigCMemOwn = true;
        GC.ReRegisterForFinalize(this);
      }
    }
    [EditorBrowsable(EditorBrowsableState .Never)]
    internal void DisownCMemory() {
      if (swigCMemOwn) {
        swigCMemOwn = false;
        GC.SuppressFinalize(this);
      }
    }
    /// <summary>
    /// Ownership and address are read before Dispose(true), because that call clears both. An
    /// owning wrapper has already deleted the native object, so its finalizer is suppressed. A
    /// non-owning wrapper is instead removed from the cache, so a later GetProxy for that address
    /// does not hand back this dead wrapper.
    /// </summary>
    public void Dispose() {
      bool cMemoryOwn = swigCMemOwn;
      IntPtr cPtr = swigCPtr.Handle;
      Dispose(true);
      if (cMemoryOwn)
        GC.SuppressFinalize(this);
      else
        InvalidateProxy(cPtr);
    }
    /// <summary>
    /// Safe to repeat: once the handle is zero, later calls do nothing. Delete runs only while the
    /// flag says this wrapper owns the object. The flag is cleared so nothing can delete twice, and
    /// the handle is then reset to zero, which is what IsDisposed reports.
    /// </summary>
    protected virtual void Dispose(bool disposing) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          Delete();
          swigCMemOwn = false;
        }
        swigCPtr = new global::System.Runtime.InteropServices.HandleRef(null, IntPtr.Zero);
      }
    }
    [NonSerializable()]
    [Browsable(false)]
    public bool IsDisposed {
      // Becomes true only after Dispose(bool) has reset the handle. The getter itself makes no
      // native call.
      get { return swigCPtr.Handle == IntPtr.Zero; }
    }
    /// <summary>
    /// Two wrappers compare equal when they hold the same native address, even if they are
    /// different managed objects. This is how a cached wrapper and one built after a cache clear
    /// still match. Two disposed wrappers both hold zero and so also compare equal.
    /// </summary>
    public static bool operator ==(DebugDrawer lhs, DebugDrawer rhs)
    {
        if (System.Object.ReferenceEquals(lhs, rhs))
          return true;
        if ((object)lhs == null || (object)rhs == null)
          return false;

        return (lhs.swigCPtr.Handle == rhs.swigCPtr.Handle);
    }
    public static bool operator !=(DebugDrawer lhs, DebugDrawer rhs)
    {
        return !(lhs == rhs);
    }
    public override bool Equals(object other)
    {
        // The as-cast yields null for any other type, and a live this never equals null, so
        // comparing with a non-DebugDrawer gives false.
        return (this == other as DebugDrawer);
    }
    public override int GetHashCode()
    {
        // The hash comes from the same address that == compares, so equal wrappers always share a
        // hash code. Once the wrapper is disposed, its hash changes to that of zero.
        return swigCPtr.Handle.GetHashCode();
    }
    [EditorBrowsable(EditorBrowsableState .Never)]
    internal static DebugDrawer GetProxy(IntPtr cPtr, bool cMemoryOwn) {
      if (cPtr == IntPtr.Zero)
        return null;
      else if (cMemoryOwn)
        return new DebugDrawer(cPtr, true);
      else
      {
        if (proxies == null)
            proxies = new Dictionary<IntPtr,DebugDrawer>();
        DebugDrawer result;
        if (!proxies.TryGetValue(cPtr, out result))
        {
            result = new DebugDrawer(cPtr, false);
            // The cache is bounded by clearing it completely rather than evicting entries. With
            // 1024 entries present, adding a new address clears the cache and leaves it holding
            // just that one. Wrappers handed out earlier stay usable, but looking them up again
            // builds new ones.
            if (proxies.Count >= 1024)
                proxies.Clear();
            proxies.Add(cPtr, result);
        }
        return result;
      }
    }

    [EditorBrowsable(EditorBrowsableState .Never)]
    internal virtual void InvalidateProxy(IntPtr cPtr)
    {
      // Zero addresses and a cache that was never created are skipped. Removing an address that is
      // not present does nothing.
      if (cPtr != IntPtr.Zero && proxies != null)
          proxies.Remove(cPtr);
    }

    /// <summary>
    /// Runs only for wrappers whose finalizer was not suppressed, that is, owning wrappers that
    /// were never disposed. It passes false and goes through the same single-delete check as
    /// Dispose.
    /// </summary>
    ~DebugDrawer() {
      Dispose(false);
    }

    internal virtual void Delete() {
      // Called only from Dispose(bool), and only while this wrapper owns the native object and its
      // handle is non-zero.
      Intermediary.delete_DebugDrawer(swigCPtr);
    }
    /// <summary>
    /// Each property below makes a native call on every get and set; nothing is cached on the
    /// managed side. Reading a value back returns whatever the native object now holds.
    /// </summary>
    public Renderer Renderer
    {
      get { return GetRenderer(); }
      set { SetRenderer(value); }
    }
    public Projector Projector
    {
      get { return GetProjector(); }
      set { SetProjector(value); }
    }
    public Matrix4 ViewProjectionMatrix
    {
      get { return GetViewProjectionMatrix(); }
      set { SetViewProjectionMatrix(value); }
    }
    /// <summary>
    /// Hidden from property browsers; code still reads and writes it through the native getter and
    /// setter.
    /// </summary>
    [Browsable(false)]
    public RasterizerFlags RasterizerFlags
    {
      get { return GetRasterizerFlags(); }
      set { SetRasterizerFlags(value); }
    }
    public CullMode CullMode
    {
      get { return GetCullMode(); }
      set { SetCullMode(value); }
    }
    public FillMode FillMode
    {
      get { return GetFillMode(); }
      set { SetFillMode(value); }
    }
    [Editor("Gde.Editors.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    public bool DepthTest
    {
      get { return GetDepthTest(); }
      set { SetDepthTest(value); }
    }
    public DepthMask DepthMask
    {
      get { return GetDepthMask(); }
      set { SetDepthMask(value); }
    }
    /// <summary>
    /// The Color4 overloads cast the color to Color3 and pass its A channel as the opacity. For
    /// example, a color with A = 0.25 reaches the Color3 overload as opacity 0.25, and blend mode
    /// and flags are passed on unchanged. The same pattern repeats for every shape below.
    /// </summary>
    public void DrawLine(Vector3 v0, Vector3 v1, Color4 color)
    {
      DrawLine(v0, v1, (Color3)color, color.A);
    }
    public void DrawLine(Vector3 v0, Vector3 v1, Color4 color, BlendMode blendMode)
    {
      DrawLine(v0, v1, (Color3)color, color.A, blendMode);
    }
    public void DrawLine(Vector3 v0, Vector3 v1, Color4 color, BlendMode blendMode, RasterizerFlags flags)
    {
      DrawLine(v0, v1, (Color3)color, color.A, blendMode, flags);
    }
    /// <summary>
    /// Segment forms mirror the two-point forms, sending the whole segment value instead of its
    /// endpoints.
    /// </summary>
    public void DrawLine(Segment segment, Color4 color)
    {
      DrawLine(segment, (Color3)color, color.A);
    }
    public void DrawLine(Segment segment, Color4 color, BlendMode blendMode)
    {
      DrawLine(segment, (Color3)color, color.A, blendMode);
    }
    public void DrawLine(Segment segment, Color4 color, BlendMode blendMode, RasterizerFlags flags)
    {
      DrawLine(segment, (Color3)color, color.A , blendMode, flags);
    }
    /// <summary>
    /// Triangle overloads follow the same Color4 split, with three vertices or one Triangle value.
    /// </summary>
    public void DrawTriangle(Vector3 v0, Vector3 v1, Vector3 v2, Color4 color)
    {
      DrawTriangle(v0, v1, v2, (Color3)color, color.A);
    }
    public void DrawTriangle(Vector3 v0, Vector3 v1, Vector3 v2, Color4 color, BlendMode blendMode)
    {
      DrawTriangle(v0, v1, v2, (Color3)color, color.A, blendMode);
    }
    public void DrawTriangle(Vector3 v0, Vector3 v1, Vector3 v2, Color4 color, BlendMode blendMode, RasterizerFlags flags)
    {
      DrawTriangle(v0, v1, v2, (Color3)color, color.A, blendMode, flags);
    }
    public void DrawTriangle(Triangle triangle, Color4 color)
    {
      DrawTriangle(triangle, (Color3)color, color.A);
    }
    public void DrawTriangle(Triangle triangle, Color4 color, BlendMode blendMode)
    {
      DrawTriangle(triangle, (Color3)color, color.A, blendMode);
    }
    public void DrawTriangle(Triangle triangle, Color4 color, BlendMode blendMode, RasterizerFlags flags)
    {
      DrawTriangle(triangle, (Color3)color, color.A, blendMode, flags);
    }
    /// <summary>
    /// Quad overloads pass four vertices in the given order, or one Quadrilateral value; vertex
    /// order is not checked on this side.
    /// </summary>
    public void DrawQuad(Vector3 v0, Vector3 v1, Vector3 v2, Vector3 v3, Color4 color)
    {
      DrawQuad(v0, v1, v2, v3, (Color3)color, color.A);
    }
    public void DrawQuad(Vector3 v0, Vector3 v1, Vector3 v2, Vector3 v3, Color4 color, BlendMode blendMode)
    {
      DrawQuad(v0, v1, v2, v3, (Color3)color, color.A , blendMode);
    }
    public void DrawQuad(Vector3 v0, Vector3 v1, Vector3 v2, Vector3 v3, Color4 color, BlendMode blendMode, RasterizerFlags flags)
    {
      DrawQuad(v0, v1, v2, v3, (Color3)color, color.A, blendMode, flags);
    }
    public void DrawQuad(Quadrilateral quad, Color4 color)
    {
      DrawQuad(quad, (Color3)color, color.A);
    }
    public void DrawQuad(Quadrilateral quad, Color4 color, BlendMode blendMode)
    {
      DrawQuad(quad, (Color3)color, color.A, blendMode);
    }
    public void DrawQuad(Quadrilateral quad, Color4 color, BlendMode blendMode, RasterizerFlags flags)
    {
      DrawQuad(quad, (Color3)color, color.A, blendMode, flags);
    }
    /// <summary>
    /// Box by two corner vectors: minimum and maximum are forwarded as given, with no check that
    /// minimum is below maximum.
    /// </summary>
    public void DrawBox(Vector3 minimum, Vector3 maximum, Color4 color)
    {
      DrawBox(minimum, maximum, (Color3)color, color.A);
    }
    public void DrawBox(Vector3 minimum, Vector3 maximum, Color4 color, BlendMode blendMode)
    {
      DrawBox(minimum, maximum, (Color3)color, color.A, blendMode);
    }
    public void DrawBox(Vector3 minimum, Vector3 maximum, Color4 color, BlendMode blendMode, RasterizerFlags flags)
    {
      DrawBox(minimum, maximum, (Color3)color, color.A, blendMode, flags);
    }
    /// <summary>
    /// AxisAlignedBox and Box overloads pass the whole value to the native call instead of separate
    /// corners.
    /// </summary>
    public void DrawBox(AxisAlignedBox box, Color4 color)
    {
      DrawBox(box, (Color3)color, color.A);
    }
    public void DrawBox(AxisAlignedBox box, Color4 color, BlendMode blendMode)
    {
      DrawBox(box, (Color3)color, color.A, blendMode);
    }
    public void DrawBox(AxisAlignedBox box, Color4 color, BlendMode blendMode, RasterizerFlags flags)
    {
      DrawBox(box, (Color3)color, color.A, blendMode, flags);
    }
    /// <summary>
    /// Box given by a basis matrix, a center and half dimensions; all three are forwarded
    /// untouched.
    /// </summary>
    public void DrawBox(Matrix3 basis, Vector3 center, Vector3 halfDims, Color4 color)
    {
      DrawBox(basis, center, halfDims, (Color3)color, color.A);
    }
    public void DrawBox(Matrix3 basis, Vector3 center, Vector3 halfDims, Color4 color, BlendMode blendMode)
    {
      DrawBox(basis, center, halfDims, (Color3)color, color.A, blendMode);
    }
    public void DrawBox(Matrix3 basis, Vector3 center, Vector3 halfDims, Color4 color, BlendMode blendMode, RasterizerFlags flags)
    {
      DrawBox(basis, center, halfDims, (Color3)color, color.A, blendMode, flags);
    }
    public void DrawBox(Box box, Color4 color)
    {
      DrawBox(box, (Color3)color, color.A);
    }
    public void DrawBox(Box box, Color4 color, BlendMode blendMode)
    {
      DrawBox(box, (Color3)color, color.A, blendMode);
    }
    public void DrawBox(Box box, Color4 color, BlendMode blendMode, RasterizerFlags flags)
    {
      DrawBox(box, (Color3)color, color.A, blendMode, flags);
    }
    /// <summary>
    /// Sphere overloads pass radius, nSlices and nStacks through unchanged. There is no range check
    /// here, so any limit on zero or negative counts lies with the native call.
    /// </summary>
    public void DrawSphere(Vector3 center, float radius, int nSlices, int nStacks, Color4 color)
    {
      DrawSphere(center, radius, nSlices, nStacks, (Color3)color, color.A);
    }
    public void DrawSphere(Vector3 center, float radius, int nSlices, int nStacks, Color4 color, BlendMode blendMode)
    {
      DrawSphere(center, radius, nSlices, nStacks, (Color3)color, color.A,  blendMode);
    }
    public void DrawSphere(Vector3 center, float radius, int nSlices, int nStacks, Color4 color, BlendMode blendMode, RasterizerFlags flags)
    {
      DrawSphere(center, radius, nSlices, nStacks, (Color3)color, color.A, blendMode, flags);
    }
    /// <summary>
    /// Sphere-value form sends the sphere itself, plus the same slice and stack counts.
    /// </summary>
    public void DrawSphere(Sphere sphere, int nSlices, int nStacks, Color4 color)
    {
      DrawSphere(sphere, nSlices, nStacks, (Color3)color, color.A);
    }
    public void DrawSphere(Sphere sphere, int nSlices, int nStacks, Color4 color, BlendMode blendMode)
    {
      DrawSphere(sphere, nSlices, nStacks, (Color3)color, color.A, blendMode);
    }
    public void DrawSphere(Sphere sphere, int nSlices, int nStacks, Color4 color, BlendMode blendMode, RasterizerFlags flags)
    {
      DrawSphere(sphere, nSlices, nStacks, (Color3)color, color.A, blendMode, flags);
    }
    /// <summary>
    /// Adds a basis matrix ahead of center and radius; like the others, it only splits the Color4
    /// and forwards.
    /// </summary>
    public void DrawSphere(Matrix3 basis, Vector3 center, float radius, int nSlices, int nStacks, Color4 color)
    {
      DrawSphere(basis, center, radius, nSlices, nStacks, (Color3)color, color.A);
    }
    public void DrawSphere(Matrix3 basis, Vector3 center, float radius, int nSlices, int nStacks, Color4 color, BlendMode blendMode)
    {
      DrawSphere(basis, center, radius, nSlices, nStacks, (Color3)color, color.A,  blendMode);
    }
    public void DrawSphere(Matrix3 basis, Vector3 center, float radius, int nSlices, int nStacks, Color4 color, BlendMode blendMode, RasterizerFlags flags)
    {
      DrawSphere(basis, center, radius, nSlices, nStacks, (Color3)color, color.A, blendMode, flags);
    }
    /// <summary>
    /// The public constructor creates a new native object and owns it. That keeps the finalizer
    /// registered, so the object is freed by Dispose or, failing that, on collection.
    /// </summary>
    public DebugDrawer() : this(Intermediary.new_DebugDrawer(), true) {
    }

    /// <summary>
    /// Builds the managed wrapper that matches the native object's type id. Id 1 gives a Renderer
    /// proxy and id 2 a GLRenderer proxy, both non-owning so this drawer never deletes its
    /// renderer. A zero address, or any other id, returns null.
    /// </summary>
    private Renderer GetRenderer()
    {
      global::System.IntPtr cPtr = Intermediary.DebugDrawer_GetRenderer(swigCPtr);
      Renderer ret = null;

      if (cPtr != IntPtr.Zero)
      {
        switch (TypeId.GetRendererTypeId(cPtr))
        {
          case 1:
          {
            ret = (Renderer)Renderer.GetProxy(cPtr, false);
            break;
          }
          case 2:
          {
            ret = (Renderer)GLRenderer.GetProxy(cPtr, false);
            break;
          }
        }
      }
      
      return ret;
    }

    private void SetRenderer(Renderer renderer) {
      // Renderer.GetCPtr supplies the handle passed to native; the drawer takes no ownership of
      // the renderer wrapper.
      Intermediary.DebugDrawer_SetRenderer(swigCPtr, Renderer.GetCPtr(renderer));
    }

    private Projector GetProjector() {
      global::System.IntPtr cPtr = Intermediary.DebugDrawer_GetProjector(swigCPtr);
      // A zero address becomes null; otherwise a non-owning Projector proxy is returned, so
      // disposing it leaves the native projector alone.
      Projector ret = (cPtr == IntPtr.Zero) ? null : Projector.GetProxy(cPtr, false);
      return ret;
    }

    private void SetProjector(Projector projector) {
      Intermediary.DebugDrawer_SetProjector(swigCPtr, Projector.GetCPtr(projector));
    }

    private Matrix4 GetViewProjectionMatrix() {
      Matrix4 ret = Intermediary.DebugDrawer_GetViewProjectionMatrix(swigCPtr);
      return ret;
    }

    private void SetViewProjectionMatrix(Matrix4 matrix) {
      // The matrix is passed by ref to the native setter rather than as a handle, since Matrix4 is
      // sent as a value, not a wrapped object.
      Intermediary.DebugDrawer_SetViewProjectionMatrix(swigCPtr, ref matrix);
    }
    private RasterizerFlags GetRasterizerFlags() {
      // Flags come back as an int and are cast to the enum; combined bits survive the cast as they
      // are.
      RasterizerFlags ret = (RasterizerFlags)Intermediary.DebugDrawer_GetRasterizerFlags(swigCPtr);
      return ret;
    }

    private void SetRasterizerFlags(RasterizerFlags flags)
    {
      // Enums cross the native boundary as int, both here and in the cull, fill, depth-mask and
      // blend-mode parameters below.
      Intermediary.DebugDrawer_SetRasterizerFlags(swigCPtr, (int)flags);
    }

    private CullMode GetCullMode() {
      CullMode ret = (CullMode)Intermediary.DebugDrawer_GetCullMode(swigCPtr);
      return ret;
    }

    private void SetCullMode(CullMode cullMode) {
      Intermediary.DebugDrawer_SetCullMode(swigCPtr, (int)cullMode);
    }

    private FillMode GetFillMode() {
      FillMode ret = (FillMode)Intermediary.DebugDrawer_GetFillMode(swigCPtr);
      return ret;
    }

    private void SetFillMode(FillMode fillMode) {
      Intermediary.DebugDrawer_SetFillMode(swigCPtr, (int)fillMode);
    }

    private bool GetDepthTest() {
      // Depth test is the one setting passed as a bool rather than as an int-cast enum.
      bool ret = Intermediary.DebugDrawer_GetDepthTest(swigCPtr);
      return ret;
    }

    private void SetDepthTest(bool depthTest) {
      Intermediary.DebugDrawer_SetDepthTest(swigCPtr, depthTest);
    }

    private DepthMask GetDepthMask() {
      DepthMask ret = (DepthMask)Intermediary.DebugDrawer_GetDepthMask(swigCPtr);
      return ret;
    }

    private void SetDepthMask(DepthMask depthMask) {
      Intermediary.DebugDrawer_SetDepthMask(swigCPtr, (int)depthMask);
    }

    /// <summary>
    /// Color3 overloads make the actual native calls. Each form has its own numbered Intermediary
    /// entry point, chosen by its parameter list, and enums are cast to int.
    /// </summary>
    public void DrawLine(Vector3 v0, Vector3 v1, Color3 color, float opacity) {
      Intermediary.DebugDrawer_DrawLine__SWIG_0(swigCPtr, ref v0, ref v1, ref color, opacity);
    }

    /// <summary>
    /// Forms without an opacity call a separate entry point, so whatever opacity is used is decided
    /// natively, not here.
    /// </summary>
    public void DrawLine(Vector3 v0, Vector3 v1, Color3 color) {
      Intermediary.DebugDrawer_DrawLine__SWIG_1(swigCPtr, ref v0, ref v1, ref color);
    }

    public void DrawLine(Vector3 v0, Vector3 v1, Color3 color, float opacity, BlendMode blendMode) {
      Intermediary.DebugDrawer_DrawLine__SWIG_2(swigCPtr, ref v0, ref v1, ref color, opacity, (int)blendMode);
    }

    public void DrawLine(Vector3 v0, Vector3 v1, Color3 color, float opacity, BlendMode blendMode, RasterizerFlags flags) {
      Intermediary.DebugDrawer_DrawLine__SWIG_3(swigCPtr, ref v0, ref v1, ref color, opacity, (int)blendMode, (int)flags);
    }

    /// <summary>
    /// Segment, Triangle, Quadrilateral, AxisAlignedBox, Box and Sphere values are passed by ref,
    /// the same way as single vectors and colors.
    /// </summary>
    public void DrawLine(Segment segment, Color3 color, float opacity) {
      Intermediary.DebugDrawer_DrawLine__SWIG_4(swigCPtr, ref segment, ref color, opacity);
    }

    public void DrawLine(Segment segment, Color3 color) {
      Intermediary.DebugDrawer_DrawLine__SWIG_5(swigCPtr, ref segment, ref color);
    }

    public void DrawLine(Segment segment, Color3 color, float opacity, BlendMode blendMode) {
      Intermediary.DebugDrawer_DrawLine__SWIG_6(swigCPtr, ref segment, ref color, opacity, (int)blendMode);
    }

    public void DrawLine(Segment segment, Color3 color, float opacity, BlendMode blendMode, RasterizerFlags flags) {
      Intermediary.DebugDrawer_DrawLine__SWIG_7(swigCPtr, ref segment, ref color, opacity, (int)blendMode, (int)flags);
    }

    /// <summary>
    /// Triangle entry points follow the same numbering: 0 to 3 for three vertices, 4 to 7 for a
    /// Triangle value.
    /// </summary>
    public void DrawTriangle(Vector3 v0, Vector3 v1, Vector3 v2, Color3 color, float opacity) {
      Intermediary.DebugDrawer_DrawTriangle__SWIG_0(swigCPtr, ref v0, ref v1, ref v2, ref color, opacity);
    }

    public void DrawTriangle(Vector3 v0, Vector3 v1, Vector3 v2, Color3 color) {
      Intermediary.DebugDrawer_DrawTriangle__SWIG_1(swigCPtr, ref v0, ref v1, ref v2, ref color);
    }

    public void DrawTriangle(Vector3 v0, Vector3 v1, Vector3 v2, Color3 color, float opacity, BlendMode blendMode) {
      Intermediary.DebugDrawer_DrawTriangle__SWIG_2(swigCPtr, ref v0, ref v1, ref v2, ref color, opacity, (int)blendMode);
    }

    public void DrawTriangle(Vector3 v0, Vector3 v1, Vector3 v2, Color3 color, float opacity, BlendMode blendMode, RasterizerFlags flags) {
      Intermediary.DebugDrawer_DrawTriangle__SWIG_3(swigCPtr, ref v0, ref v1, ref v2, ref color, opacity, (int)blendMode, (int)flags);
    }

    public void DrawTriangle(Triangle triangle, Color3 color, float opacity) {
      Intermediary.DebugDrawer_DrawTriangle__SWIG_4(swigCPtr, ref triangle, ref color, opacity);
    }

    public void DrawTriangle(Triangle triangle, Color3 color) {
      Intermediary.DebugDrawer_DrawTriangle__SWIG_5(swigCPtr, ref triangle, ref color);
    }

    public void DrawTriangle(Triangle triangle, Color3 color, float opacity, BlendMode blendMode) {
      Intermediary.DebugDrawer_DrawTriangle__SWIG_6(swigCPtr, ref triangle, ref color, opacity, (int)blendMode);
    }

    public void DrawTriangle(Triangle triangle, Color3 color, float opacity, BlendMode blendMode, RasterizerFlags flags) {
      Intermediary.DebugDrawer_DrawTriangle__SWIG_7(swigCPtr, ref triangle, ref color, opacity, (int)blendMode, (int)flags);
    }

    /// <summary>
    /// Quad entry points 0 to 3 take four vertices, and 4 to 7 a Quadrilateral.
    /// </summary>
    public void DrawQuad(Vector3 v0, Vector3 v1, Vector3 v2, Vector3 v3, Color3 color, float opacity) {
      Intermediary.DebugDrawer_DrawQuad__SWIG_0(swigCPtr, ref v0, ref v1, ref v2, ref v3, ref color, opacity);
    }

    public void DrawQuad(Vector3 v0, Vector3 v1, Vector3 v2, Vector3 v3, Color3 color) {
      Intermediary.DebugDrawer_DrawQuad__SWIG_1(swigCPtr, ref v0, ref v1, ref v2, ref v3, ref color);
    }

    public void DrawQuad(Vector3 v0, Vector3 v1, Vector3 v2, Vector3 v3, Color3 color, float opacity, BlendMode blendMode) {
      Intermediary.DebugDrawer_DrawQuad__SWIG_2(swigCPtr, ref v0, ref v1, ref v2, ref v3, ref color, opacity, (int)blendMode);
    }

    public void DrawQuad(Vector3 v0, Vector3 v1, Vector3 v2, Vector3 v3, Color3 color, float opacity, BlendMode blendMode, RasterizerFlags flags) {
      Intermediary.DebugDrawer_DrawQuad__SWIG_3(swigCPtr, ref v0, ref v1, ref v2, ref v3, ref color, opacity, (int)blendMode, (int)flags);
    }

    public void DrawQuad(Quadrilateral quad, Color3 color, float opacity) {
      Intermediary.DebugDrawer_DrawQuad__SWIG_4(swigCPtr, ref quad, ref color, opacity);
    }

    public void DrawQuad(Quadrilateral quad, Color3 color) {
      Intermediary.DebugDrawer_DrawQuad__SWIG_5(swigCPtr, ref quad, ref color);
    }

    public void DrawQuad(Quadrilateral quad, Color3 color, float opacity, BlendMode blendMode) {
      Intermediary.DebugDrawer_DrawQuad__SWIG_6(swigCPtr, ref quad, ref color, opacity, (int)blendMode);
    }

    public void DrawQuad(Quadrilateral quad, Color3 color, float opacity, BlendMode blendMode, RasterizerFlags flags) {
      Intermediary.DebugDrawer_DrawQuad__SWIG_7(swigCPtr, ref quad, ref color, opacity, (int)blendMode, (int)flags);
    }

    /// <summary>
    /// Box entry points run 0 to 15 over four input shapes: corners, AxisAlignedBox, basis with
    /// center and half dimensions, and Box. Each shape has four variants, one for each set of
    /// optional arguments.
    /// </summary>
    public void DrawBox(Vector3 minimum, Vector3 maximum, Color3 color, float opacity) {
      Intermediary.DebugDrawer_DrawBox__SWIG_0(swigCPtr, ref minimum, ref maximum, ref color, opacity);
    }

    public void DrawBox(Vector3 minimum, Vector3 maximum, Color3 color) {
      Intermediary.DebugDrawer_DrawBox__SWIG_1(swigCPtr, ref minimum, ref maximum, ref color);
    }

    public void DrawBox(Vector3 minimum, Vector3 maximum, Color3 color, float opacity, BlendMode blendMode) {
      Intermediary.DebugDrawer_DrawBox__SWIG_2(swigCPtr, ref minimum, ref maximum, ref color, opacity, (int)blendMode);
    }

    public void DrawBox(Vector3 minimum, Vector3 maximum, Color3 color, float opacity, BlendMode blendMode, RasterizerFlags flags) {
      Intermediary.DebugDrawer_DrawBox__SWIG_3(swigCPtr, ref minimum, ref maximum, ref color, opacity, (int)blendMode, (int)flags);
    }

    public void DrawBox(AxisAlignedBox box, Color3 color, float opacity) {
      Intermediary.DebugDrawer_DrawBox__SWIG_4(swigCPtr, ref box, ref color, opacity);
    }

    public void DrawBox(AxisAlignedBox box, Color3 color) {
      Intermediary.DebugDrawer_DrawBox__SWIG_5(swigCPtr, ref box, ref color);
    }

    public void DrawBox(AxisAlignedBox box, Color3 color, float opacity, BlendMode blendMode) {
      Intermediary.DebugDrawer_DrawBox__SWIG_6(swigCPtr, ref box, ref color, opacity, (int)blendMode);
    }

    public void DrawBox(AxisAlignedBox box, Color3 color, float opacity, BlendMode blendMode, RasterizerFlags flags) {
      Intermediary.DebugDrawer_DrawBox__SWIG_7(swigCPtr, ref box, ref color, opacity, (int)blendMode, (int)flags);
    }

    /// <summary>
    /// Basis, center and halfDims all go by ref; halfDims is sent as given, not doubled or
    /// otherwise changed.
    /// </summary>
    public void DrawBox(Matrix3 basis, Vector3 center, Vector3 halfDims, Color3 color, float opacity) {
      Intermediary.DebugDrawer_DrawBox__SWIG_8(swigCPtr, ref basis, ref center, ref halfDims, ref color, opacity);
    }

    public void DrawBox(Matrix3 basis, Vector3 center, Vector3 halfDims, Color3 color) {
      Intermediary.DebugDrawer_DrawBox__SWIG_9(swigCPtr, ref basis, ref center, ref halfDims, ref color);
    }

    public void DrawBox(Matrix3 basis, Vector3 center, Vector3 halfDims, Color3 color, float opacity, BlendMode blendMode) {
      Intermediary.DebugDrawer_DrawBox__SWIG_10(swigCPtr, ref basis, ref center, ref halfDims, ref color, opacity, (int)blendMode);
    }

    public void DrawBox(Matrix3 basis, Vector3 center, Vector3 halfDims, Color3 color, float opacity, BlendMode blendMode, RasterizerFlags flags) {
      Intermediary.DebugDrawer_DrawBox__SWIG_11(swigCPtr, ref basis, ref center, ref halfDims, ref color, opacity, (int)blendMode, (int)flags);
    }

    public void DrawBox(Box box, Color3 color, float opacity) {
      Intermediary.DebugDrawer_DrawBox__SWIG_12(swigCPtr, ref box, ref color, opacity);
    }

    public void DrawBox(Box box, Color3 color) {
      Intermediary.DebugDrawer_DrawBox__SWIG_13(swigCPtr, ref box, ref color);
    }

    public void DrawBox(Box box, Color3 color, float opacity, BlendMode blendMode) {
      Intermediary.DebugDrawer_DrawBox__SWIG_14(swigCPtr, ref box, ref color, opacity, (int)blendMode);
    }

    public void DrawBox(Box box, Color3 color, float opacity, BlendMode blendMode, RasterizerFlags flags) {
      Intermediary.DebugDrawer_DrawBox__SWIG_15(swigCPtr, ref box, ref color, opacity, (int)blendMode, (int)flags);
    }

    /// <summary>
    /// Sphere entry points 0 to 11 cover center with radius, Sphere value, and basis with center
    /// and radius. Radius and the two counts go by value.
    /// </summary>
    public void DrawSphere(Vector3 center, float radius, int nSlices, int nStacks, Color3 color, float opacity) {
      Intermediary.DebugDrawer_DrawSphere__SWIG_0(swigCPtr, ref center, radius, nSlices, nStacks, ref color, opacity);
    }

    public void DrawSphere(Vector3 center, float radius, int nSlices, int nStacks, Color3 color) {
      Intermediary.DebugDrawer_DrawSphere__SWIG_1(swigCPtr, ref center, radius, nSlices, nStacks, ref color);
    }

    public void DrawSphere(Vector3 center, float radius, int nSlices, int nStacks, Color3 color, float opacity, BlendMode blendMode) {
      Intermediary.DebugDrawer_DrawSphere__SWIG_2(swigCPtr, ref center, radius, nSlices, nStacks, ref color, opacity, (int)blendMode);
    }

    public void DrawSphere(Vector3 center, float radius, int nSlices, int nStacks, Color3 color, float opacity, BlendMode blendMode, RasterizerFlags flags) {
      Intermediary.DebugDrawer_DrawSphere__SWIG_3(swigCPtr, ref center, radius, nSlices, nStacks, ref color, opacity, (int)blendMode, (int)flags);
    }

    public void DrawSphere(Sphere sphere, int nSlices, int nStacks, Color3 color, float opacity) {
      Intermediary.DebugDrawer_DrawSphere__SWIG_4(swigCPtr, ref sphere, nSlices, nStacks, ref color, opacity);
    }

    public void DrawSphere(Sphere sphere, int nSlices, int nStacks, Color3 color) {
      Intermediary.DebugDrawer_DrawSphere__SWIG_5(swigCPtr, ref sphere, nSlices, nStacks, ref color);
    }

    public void DrawSphere(Sphere sphere, int nSlices, int nStacks, Color3 color, float opacity, BlendMode blendMode) {
      Intermediary.DebugDrawer_DrawSphere__SWIG_6(swigCPtr, ref sphere, nSlices, nStacks, ref color, opacity, (int)blendMode);
    }

    public void DrawSphere(Sphere sphere, int nSlices, int nStacks, Color3 color, float opacity, BlendMode blendMode, RasterizerFlags flags) {
      Intermediary.DebugDrawer_DrawSphere__SWIG_7(swigCPtr, ref sphere, nSlices, nStacks, ref color, opacity, (int)blendMode, (int)flags);
    }

    /// <summary>
    /// The basis form puts the matrix before center and radius, matching the Color4 overload above
    /// that forwards to it.
    /// </summary>
    public void DrawSphere(Matrix3 basis, Vector3 center, float radius, int nSlices, int nStacks, Color3 color, float opacity) {
      Intermediary.DebugDrawer_DrawSphere__SWIG_8(swigCPtr, ref basis, ref center, radius, nSlices, nStacks, ref color, opacity);
    }

    public void DrawSphere(Matrix3 basis, Vector3 center, float radius, int nSlices, int nStacks, Color3 color) {
      Intermediary.DebugDrawer_DrawSphere__SWIG_9(swigCPtr, ref basis, ref center, radius, nSlices, nStacks, ref color);
    }

    public void DrawSphere(Matrix3 basis, Vector3 center, float radius, int nSlices, int nStacks, Color3 color, float opacity, BlendMode blendMode) {
      Intermediary.DebugDrawer_DrawSphere__SWIG_10(swigCPtr, ref basis, ref center, radius, nSlices, nStacks, ref color, opacity, (int)blendMode);
    }

    /// <summary>
    /// The last overload sends every optional argument: opacity, blend mode and rasterizer flags,
    /// each cast as above.
    /// </summary>
    public void DrawSphere(Matrix3 basis, Vector3 center, float radius, int nSlices, int nStacks, Color3 color, float opacity, BlendMode blendMode, RasterizerFlags flags) {
      Intermediary.DebugDrawer_DrawSphere__SWIG_11(swigCPtr, ref basis, ref center, radius, nSlices, nStacks, ref color, opacity, (int)blendMode, (int)flags);
    }

  }
}
