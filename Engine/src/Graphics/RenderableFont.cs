/*
 * Wraps a native text-drawing font on top of Engine.Imaging.Font, with the same ownership scheme
 * as the other wrappers. Constructors allocate an owned native font, GetProxy reuses or creates
 * non-owning wrappers, and Dispose deletes native memory only when owned. Font settings are
 * properties whose accessors forward through private methods to Intermediary calls that carry
 * swigCPtr. Reference size and DPI are static and pass no font pointer, so one value serves every
 * font. Each Type overload draws text natively; the Color4 overloads split the colour into Color3
 * plus its alpha and forward to the Color3 overloads.
 */
namespace Engine.Graphics {
using System;
using System.Runtime.InteropServices;

/// <summary>
/// The editor and its base type are named by assembly-qualified strings, and the type converter
/// handles conversion when the font is edited as a property.
/// </summary>
[System.ComponentModel.EditorAttribute("Gde.Editors.FontEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
[System.ComponentModel.TypeConverterAttribute(typeof(Engine.Graphics.RenderableFontConverter))]
public class RenderableFont : Engine.Imaging.Font {
  /// <summary>
  /// Non-owning wrappers keyed by native address, created on first need and shared by every
  /// RenderableFont; owning wrappers never enter it.
  /// </summary>
  private static System.Collections.Generic.Dictionary<IntPtr, RenderableFont> proxies;
  
  /// <summary>
  /// The pointer to the native font as given, distinct from the upcast pointer passed to the base
  /// constructor.
  /// </summary>
  private HandleRef swigCPtr;

  [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
  internal RenderableFont(IntPtr cPtr, bool cMemoryOwn) : base(Intermediary.RenderableFont_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
  internal static HandleRef GetCPtr(RenderableFont obj) {
    // A null wrapper maps to a zero handle, so it reaches native code as a null pointer.
    return ((object)obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  protected override void Dispose(bool disposing) {
    // A zeroed handle marks a wrapper that was already disposed, so later calls skip deletion and
    // go straight to the base.
    if (swigCPtr.Handle != IntPtr.Zero) {
      // Both explicit disposal and the finalizer path delete the native font only when this
      // wrapper owns it.
      if (swigCMemOwn) {
        Delete();
        swigCMemOwn = false;
      }
      // Zeroing the handle after deletion keeps a finalizer run that follows Dispose from deleting
      // the same font twice.
      swigCPtr = new HandleRef(null, IntPtr.Zero);
    }
    base.Dispose(false);
  }

  public static bool operator ==(RenderableFont lhs, RenderableFont rhs) {
    if (ReferenceEquals(lhs, rhs))
      return true;
    if (((object)lhs == null) || ((object)rhs == null))
      return false;
    // Two wrappers for one native font compare equal even when they are distinct objects. Two
    // disposed wrappers both hold zero and so also compare equal.
    return lhs.swigCPtr.Handle == rhs.swigCPtr.Handle;
  }

  public static bool operator !=(RenderableFont lhs, RenderableFont rhs) {
    return !(lhs == rhs);
  }

  public override bool Equals(object other) {
    // An argument that is not a RenderableFont becomes null through as, and because this is not
    // null the result is false.
    return this == other as RenderableFont;
  }

  public override int GetHashCode() {
    // Hashing the same address that == compares keeps Equals and GetHashCode consistent, including
    // for disposed wrappers.
    return swigCPtr.Handle.GetHashCode();
  }

  [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
  internal static RenderableFont GetProxy(IntPtr cPtr, bool cMemoryOwn) {
    if (cPtr == IntPtr.Zero)
      return null;

    // An owned pointer always gets a fresh wrapper, so two owning wrappers are never handed out
    // from the cache.
    if (cMemoryOwn) {
      return new RenderableFont(cPtr, true);
    }
    if (proxies == null)
      proxies = new System.Collections.Generic.Dictionary<IntPtr, RenderableFont>();
    RenderableFont proxy;
    if (!proxies.TryGetValue(cPtr, out proxy)) {
      proxy = new RenderableFont(cPtr, false);
      // Reaching 1024 cached wrappers clears them all before the new one is added. A later request
      // for an evicted address builds a new wrapper that still compares equal by address.
      if (proxies.Count >= 1024)
        proxies.Clear();
      proxies.Add(cPtr, proxy);
    }

    return proxy;
  }

  [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
  internal override void InvalidateProxy(IntPtr cPtr) {
    // Removes any cached wrapper for the address so the next GetProxy builds a fresh one. A zero
    // address or a cache never created is ignored.
    if (cPtr != IntPtr.Zero && proxies != null)
      proxies.Remove(cPtr);
  }

  ~RenderableFont() {
    // Runs the same path as Dispose, so an owned font that was never disposed explicitly is
    // deleted here.
    Dispose(false);
  }

  internal override void Delete() {
    Intermediary.delete_RenderableFont(swigCPtr);
  }

  [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
  internal static HandleRef GetCPtrAndDisownCMemory(RenderableFont obj) {
    // Every non-null font returns its pointer. Only a wrapper that currently owns its memory calls
    // DisownCMemory first, so repeated calls leave ownership as the first call left it.
    if ((object)obj == null)
      return new HandleRef(null, IntPtr.Zero);
    if (!obj.swigCMemOwn)
      return obj.swigCPtr;
    obj.DisownCMemory();
    return obj.swigCPtr;
  }

  static RenderableFont() {
    // Reading Project.Configuration makes Project's static initialization run before any
    // RenderableFont member is used; the value itself is discarded.
    object dummy = Engine.Framework.Project.Configuration;
  }

  public static implicit operator RenderableFont(string s) {
    // Null and empty strings convert to null rather than to a font. Any other string builds a new
    // owned font from that name through the single-string constructor.
    return (s != null && s.Length > 0) ? new RenderableFont(s) : null;
  }

  public override string ToString() {
    // The text form comes from the base font's Name alone.
    return Name;
  }
  
  /// <summary>Gets or sets reference width.
  /// </summary>
  public static int ReferenceWidth { get { return GetReferenceWidth(); } set { SetReferenceWidth(value); } }
  
  /// <summary>Gets or sets reference height.
  /// </summary>
  public static int ReferenceHeight { get { return GetReferenceHeight(); } set { SetReferenceHeight(value); } }
  
  /// <summary>Gets or sets DPI.
  /// </summary>
  public static int Dpi { get { return GetDpi(); } set { SetDpi(value); } }
  
  /// <summary>Gets or sets the coordinate system.
  /// </summary>
  [System.ComponentModel.Browsable(false)]
  public FontCoordSystem CoordSystem { get { return GetCoordSystem(); } set { SetCoordSystem(value); } }
  
  /// <summary>Gets or sets flag for automatic resolution correction.
  /// </summary>
  [System.ComponentModel.Browsable(false)]
  public bool AutoResolution { get { return GetAutoResolution(); } set { SetAutoResolution(value); } }
  
  /// <summary>Gets or sets subpixel accuracy.
  /// </summary>
  [System.ComponentModel.Browsable(false)]
  public bool SubpixelAccuracy { get { return GetSubpixelAccuracy(); } set { SetSubpixelAccuracy(value); } }
  
  /// <summary>Gets or sets outline color.
  /// </summary>
  [System.ComponentModel.Browsable(false)]
  public Engine.Imaging.Color3 OutlineColor { get { return GetOutlineColor(); } set { SetOutlineColor(value); } }
  
  /// <summary>Gets or sets outline opacity.
  /// </summary>
  [System.ComponentModel.Browsable(false)]
  public float OutlineOpacity { get { return GetOutlineOpacity(); } set { SetOutlineOpacity(value); } }
  
  /// <summary>Gets or sets shadow color.
  /// </summary>
  [System.ComponentModel.Browsable(false)]
  public Engine.Imaging.Color3 ShadowColor { get { return GetShadowColor(); } set { SetShadowColor(value); } }
  
  /// <summary>Gets or sets shadow opacity.
  /// </summary>
  [System.ComponentModel.Browsable(false)]
  public float ShadowOpacity { get { return GetShadowOpacity(); } set { SetShadowOpacity(value); } }

  /// <summary>Gets or sets the shadow offset in pixels (ShadowOffsetX and ShadowOffsetY).
  /// </summary>
  [System.ComponentModel.Browsable(false)]
  public Engine.Math.Vector2 ShadowOffset { get { return new Engine.Math.Vector2(ShadowOffsetX, ShadowOffsetY); } set { SetShadowOffset((int)value.X, (int)value.Y); } }

  
  
  /// <summary>Gets glyph map.
  /// </summary>
  [System.ComponentModel.Browsable(false)]
  public Map GlyphMap { get { return GetGlyphMap(); } }
  
  /// <summary>Draws a text message.
  /// </summary>
  public void Type(string text, int x, int y, Engine.Imaging.Color4 color) {
    // The Color4 overloads pass color.A as the opacity argument, so the alpha channel sets
    // transparency through the Color3 overload with the same coordinate types.
    Type(text, x, y, (Engine.Imaging.Color3)color, color.A);
  }
  
  /// <summary>Draws a text message.
  /// </summary>
  public void Type(string text, int x, int y, Engine.Imaging.Color4 color, Engine.Imaging.BlendMode blendMode) {
    Type(text, x, y, (Engine.Imaging.Color3)color, color.A, blendMode);
  }
  
  /// <summary>Draws a text message.
  /// </summary>
  public void Type(string text, float x, float y, Engine.Imaging.Color4 color) {
    // Float coordinates pick the float-taking Color3 overload, so positions are not rounded on the
    // managed side.
    Type(text, x, y, (Engine.Imaging.Color3)color, color.A);
  }
  
  /// <summary>Draws a text message.
  /// </summary>
  public void Type(string text, float x, float y, Engine.Imaging.Color4 color, Engine.Imaging.BlendMode blendMode) {
    Type(text, x, y, (Engine.Imaging.Color3)color, color.A, blendMode);
  }
  
  /// <summary>Draws a text message.
  /// </summary>
  public void Type(string text, int x, int y, TextAlignment alignment, Engine.Imaging.Color4 color) {
    // The alignment is passed through unchanged; only the colour is split into Color3 and alpha.
    Type(text, x, y, alignment, (Engine.Imaging.Color3)color, color.A);
  }
  
  /// <summary>Draws a text message.
  /// </summary>
  public void Type(string text, int x, int y, TextAlignment alignment, Engine.Imaging.Color4 color, Engine.Imaging.BlendMode blendMode) {
    Type(text, x, y, alignment, (Engine.Imaging.Color3)color, color.A, blendMode);
  }
  
  /// <summary>Draws a text message.
  /// </summary>
  public void Type(string text, float x, float y, TextAlignment alignment, Engine.Imaging.Color4 color) {
    Type(text, x, y, alignment, (Engine.Imaging.Color3)color, color.A);
  }
  
  /// <summary>Draws a text message.
  /// </summary>
  public void Type(string text, float x, float y, TextAlignment alignment, Engine.Imaging.Color4 color, Engine.Imaging.BlendMode blendMode) {
    Type(text, x, y, alignment, (Engine.Imaging.Color3)color, color.A, blendMode);
  }
  
  /// <summary>Draws a text message.
  /// </summary>
  public void Type(string text, int x, int y, int width, int height, TextAlignment alignment, Engine.Imaging.Color4 color) {
    // Width and height go through untouched along with the alignment to the matching Color3 box
    // overload.
    Type(text, x, y, width, height, alignment, (Engine.Imaging.Color3)color, color.A);
  }
  
  /// <summary>Draws a text message.
  /// </summary>
  public void Type(string text, int x, int y, int width, int height, TextAlignment alignment, Engine.Imaging.Color4 color, Engine.Imaging.BlendMode blendMode) {
    Type(text, x, y, width, height, alignment, (Engine.Imaging.Color3)color, color.A, blendMode);
  }
  
  /// <summary>Draws a text message.
  /// </summary>
  public void Type(string text, float x, float y, float width, float height, TextAlignment alignment, Engine.Imaging.Color4 color) {
    // The float box variant forwards the same way, keeping width and height as floats.
    Type(text, x, y, width, height, alignment, (Engine.Imaging.Color3)color, color.A);
  }
  
  /// <summary>Draws a text message.
  /// </summary>
  public void Type(string text, float x, float y, float width, float height, TextAlignment alignment, Engine.Imaging.Color4 color, Engine.Imaging.BlendMode blendMode) {
    // This is the last Color4 forwarder; the Color3 overloads further down are the ones that call
    // native code.
    Type(text, x, y, width, height, alignment, (Engine.Imaging.Color3)color, color.A, blendMode);
  }
  
  /// <summary>Constructs an uninitialized font.
  /// </summary>
  public RenderableFont() : this(Intermediary.new_RenderableFont__SWIG_0(), true) {
  }
  
  /// <summary>Constructs a font using a specified typeface.
  /// </summary>
  public RenderableFont(string name) : this(Intermediary.new_RenderableFont__SWIG_1(name), true) {
  }
  
  /// <summary>Constructs a font from a given typeface and size.
  /// </summary>
  public RenderableFont(string name, float size) : this(Intermediary.new_RenderableFont__SWIG_2(name, size), true) {
  }
  
  /// <summary>Constructs a font from a given typeface, size and style.
  /// </summary>
  public RenderableFont(string name, float size, bool bold) : this(Intermediary.new_RenderableFont__SWIG_3(name, size, bold), true) {
  }
  
  /// <summary>Constructs a font from a given typeface, size and style.
  /// </summary>
  public RenderableFont(string name, float size, bool bold, bool italic) : this(Intermediary.new_RenderableFont__SWIG_4(name, size, bold, italic), true) {
  }
  
  /// <summary>Constructs a font from a given typeface, size and style.
  /// </summary>
  public RenderableFont(string name, float size, string style) : this(Intermediary.new_RenderableFont__SWIG_5(name, size, style), true) {
  }

  /// <summary>
  /// Reference width lives in native static state; no font pointer is passed, so a change affects
  /// every font.
  /// </summary>
  private static int GetReferenceWidth() {
    int ret = Intermediary.RenderableFont_GetReferenceWidth();
    return ret;
  }
  
  /// <summary>
  /// The setter writes the shared native value directly and does no range check of its own.
  /// </summary>
  private static void SetReferenceWidth(int width) {
    Intermediary.RenderableFont_SetReferenceWidth(width);
  }
  
  private static int GetReferenceHeight() {
    int ret = Intermediary.RenderableFont_GetReferenceHeight();
    return ret;
  }
  
  private static void SetReferenceHeight(int height) {
    Intermediary.RenderableFont_SetReferenceHeight(height);
  }
  
  /// <summary>Sets reference window size.
  /// </summary>
  public static void SetReferenceSize(int width, int height) {
    // Sets both reference dimensions in one native call, instead of two separate writes through
    // ReferenceWidth and ReferenceHeight.
    Intermediary.RenderableFont_SetReferenceSize(width, height);
  }
  
  /// <summary>
  /// DPI is shared native state like the reference size; the getter and setter pass no font.
  /// </summary>
  private static int GetDpi() {
    int ret = Intermediary.RenderableFont_GetDpi();
    return ret;
  }
  
  private static void SetDpi(int dpi) {
    Intermediary.RenderableFont_SetDpi(dpi);
  }
  
  /// <summary>Clones this object.
  /// </summary>
  public override Engine.Imaging.Font Clone() {
    // The clone is wrapped as owning, so the returned font deletes its own native copy when
    // disposed, separately from this one.
    IntPtr cPtr = Intermediary.RenderableFont_Clone(swigCPtr);
    // A zero pointer from the native clone gives a null result rather than a wrapper.
    RenderableFont ret = (cPtr == IntPtr.Zero) ? null : RenderableFont.GetProxy(cPtr, true);
    return ret;
  }
  
  private FontCoordSystem GetCoordSystem() {
    // The native side returns an int that is cast straight to the enum; its numeric values must
    // line up with the native ones.
    return (FontCoordSystem)Intermediary.RenderableFont_GetCoordSystem(swigCPtr);
  }
  
  private void SetCoordSystem(FontCoordSystem coordSystem) {
    // The enum crosses to native code as its underlying int value.
    Intermediary.RenderableFont_SetCoordSystem(swigCPtr, (int)coordSystem);
  }
  
  /// <summary>
  /// Per-font settings from here on pass swigCPtr, so they change only this font.
  /// </summary>
  private bool GetAutoResolution() {
    bool ret = Intermediary.RenderableFont_GetAutoResolution(swigCPtr);
    return ret;
  }
  
  private void SetAutoResolution(bool autoResolution) {
    Intermediary.RenderableFont_SetAutoResolution(swigCPtr, autoResolution);
  }
  
  private bool GetSubpixelAccuracy() {
    bool ret = Intermediary.RenderableFont_GetSubpixelAccuracy(swigCPtr);
    return ret;
  }
  
  private void SetSubpixelAccuracy(bool subpixelAccuracy) {
    Intermediary.RenderableFont_SetSubpixelAccuracy(swigCPtr, subpixelAccuracy);
  }
  
  private Engine.Imaging.Color3 GetOutlineColor() {
    return Intermediary.RenderableFont_GetOutlineColor(swigCPtr);
  }
  
  private void SetOutlineColor(Engine.Imaging.Color3 color) {
    // The colour is passed by ref to the native setter.
    Intermediary.RenderableFont_SetOutlineColor(swigCPtr, ref color);
  }
  
  private float GetOutlineOpacity() {
    float ret = Intermediary.RenderableFont_GetOutlineOpacity(swigCPtr);
    return ret;
  }
  
  /// <summary>
  /// Opacity is forwarded as is, with no clamping on the managed side.
  /// </summary>
  private void SetOutlineOpacity(float opacity) {
    Intermediary.RenderableFont_SetOutlineOpacity(swigCPtr, opacity);
  }
  
  private Engine.Imaging.Color3 GetShadowColor() {
    return Intermediary.RenderableFont_GetShadowColor(swigCPtr);
  }
  
  private void SetShadowColor(Engine.Imaging.Color3 color) {
    Intermediary.RenderableFont_SetShadowColor(swigCPtr, ref color);
  }
  
  private float GetShadowOpacity() {
    float ret = Intermediary.RenderableFont_GetShadowOpacity(swigCPtr);
    return ret;
  }
  
  private void SetShadowOpacity(float opacity) {
    Intermediary.RenderableFont_SetShadowOpacity(swigCPtr, opacity);
  }
  
  private Map GetGlyphMap() {
    // The glyph map pointer is read from this font each time the GlyphMap property is read.
    IntPtr cPtr = Intermediary.RenderableFont_GetGlyphMap(swigCPtr);
    Map ret = null;
    // The native map's type id picks the most derived wrapper class. A zero pointer, or an id
    // other than 1, 2 or 3, leaves the result null.
    if(cPtr != IntPtr.Zero) switch(TypeId.GetMapTypeId(cPtr)) {
      // All three cases ask for non-owning wrappers and so go through each class's proxy cache.
      case 1: ret = Map.GetProxy(cPtr, false); break;
      case 2: ret = RenderBuffer.GetProxy(cPtr, false); break;
      case 3: ret = RenderTargetMap.GetProxy(cPtr, false); break;
    }
    return ret;
  }
  
  /// <summary>Draws a text message.
  /// </summary>
  public void Type(string text, int x, int y, Engine.Imaging.Color3 color) {
    // Each Color3 overload calls its own native entry point, passing the colour by ref and the
    // text and coordinates as given.
    Intermediary.RenderableFont_Type__SWIG_0(swigCPtr, text, x, y, ref color);
  }
  
  /// <summary>Draws a text message.
  /// </summary>
  public void Type(string text, int x, int y, Engine.Imaging.Color3 color, float opacity) {
    Intermediary.RenderableFont_Type__SWIG_1(swigCPtr, text, x, y, ref color, opacity);
  }
  
  /// <summary>Draws a text message.
  /// </summary>
  public void Type(string text, int x, int y, Engine.Imaging.Color3 color, float opacity, Engine.Imaging.BlendMode blendMode) {
    // The blend mode crosses as its int value, like the alignment in later overloads.
    Intermediary.RenderableFont_Type__SWIG_2(swigCPtr, text, x, y, ref color, opacity, (int)blendMode);
  }
  
  /// <summary>Draws a text message.
  /// </summary>
  public void Type(string text, float x, float y, Engine.Imaging.Color3 color) {
    // The float-coordinate variants use separate native entry points from the int ones.
    Intermediary.RenderableFont_Type__SWIG_3(swigCPtr, text, x, y, ref color);
  }
  
  /// <summary>Draws a text message.
  /// </summary>
  public void Type(string text, float x, float y, Engine.Imaging.Color3 color, float opacity) {
    Intermediary.RenderableFont_Type__SWIG_4(swigCPtr, text, x, y, ref color, opacity);
  }
  
  /// <summary>Draws a text message.
  /// </summary>
  public void Type(string text, float x, float y, Engine.Imaging.Color3 color, float opacity, Engine.Imaging.BlendMode blendMode) {
    Intermediary.RenderableFont_Type__SWIG_5(swigCPtr, text, x, y, ref color, opacity, (int)blendMode);
  }
  
  /// <summary>Draws a text message.
  /// </summary>
  public void Type(string text, int x, int y, TextAlignment alignment, Engine.Imaging.Color3 color) {
    // The alignment is cast to int for the native call.
    Intermediary.RenderableFont_Type__SWIG_6(swigCPtr, text, x, y, (int)alignment, ref color);
  }
  
  /// <summary>Draws a text message.
  /// </summary>
  public void Type(string text, int x, int y, TextAlignment alignment, Engine.Imaging.Color3 color, float opacity) {
    Intermediary.RenderableFont_Type__SWIG_7(swigCPtr, text, x, y, (int)alignment, ref color, opacity);
  }
  
  /// <summary>Draws a text message.
  /// </summary>
  public void Type(string text, int x, int y, TextAlignment alignment, Engine.Imaging.Color3 color, float opacity, Engine.Imaging.BlendMode blendMode) {
    Intermediary.RenderableFont_Type__SWIG_8(swigCPtr, text, x, y, (int)alignment, ref color, opacity, (int)blendMode);
  }
  
  /// <summary>Draws a text message.
  /// </summary>
  public void Type(string text, float x, float y, TextAlignment alignment, Engine.Imaging.Color3 color) {
    Intermediary.RenderableFont_Type__SWIG_9(swigCPtr, text, x, y, (int)alignment, ref color);
  }
  
  /// <summary>Draws a text message.
  /// </summary>
  public void Type(string text, float x, float y, TextAlignment alignment, Engine.Imaging.Color3 color, float opacity) {
    Intermediary.RenderableFont_Type__SWIG_10(swigCPtr, text, x, y, (int)alignment, ref color, opacity);
  }
  
  /// <summary>Draws a text message.
  /// </summary>
  public void Type(string text, float x, float y, TextAlignment alignment, Engine.Imaging.Color3 color, float opacity, Engine.Imaging.BlendMode blendMode) {
    Intermediary.RenderableFont_Type__SWIG_11(swigCPtr, text, x, y, (int)alignment, ref color, opacity, (int)blendMode);
  }
  
  /// <summary>Draws a text message.
  /// </summary>
  public void Type(string text, int x, int y, int width, int height, TextAlignment alignment, Engine.Imaging.Color3 color) {
    // The box variants add width and height ahead of the alignment in the native argument order.
    Intermediary.RenderableFont_Type__SWIG_12(swigCPtr, text, x, y, width, height, (int)alignment, ref color);
  }
  
  /// <summary>Draws a text message.
  /// </summary>
  public void Type(string text, int x, int y, int width, int height, TextAlignment alignment, Engine.Imaging.Color3 color, float opacity) {
    Intermediary.RenderableFont_Type__SWIG_13(swigCPtr, text, x, y, width, height, (int)alignment, ref color, opacity);
  }
  
  /// <summary>Draws a text message.
  /// </summary>
  public void Type(string text, int x, int y, int width, int height, TextAlignment alignment, Engine.Imaging.Color3 color, float opacity, Engine.Imaging.BlendMode blendMode) {
    Intermediary.RenderableFont_Type__SWIG_14(swigCPtr, text, x, y, width, height, (int)alignment, ref color, opacity, (int)blendMode);
  }
  
  /// <summary>Draws a text message.
  /// </summary>
  public void Type(string text, float x, float y, float width, float height, TextAlignment alignment, Engine.Imaging.Color3 color) {
    Intermediary.RenderableFont_Type__SWIG_15(swigCPtr, text, x, y, width, height, (int)alignment, ref color);
  }
  
  /// <summary>Draws a text message.
  /// </summary>
  public void Type(string text, float x, float y, float width, float height, TextAlignment alignment, Engine.Imaging.Color3 color, float opacity) {
    Intermediary.RenderableFont_Type__SWIG_16(swigCPtr, text, x, y, width, height, (int)alignment, ref color, opacity);
  }
  
  /// <summary>Draws a text message.
  /// </summary>
  public void Type(string text, float x, float y, float width, float height, TextAlignment alignment, Engine.Imaging.Color3 color, float opacity, Engine.Imaging.BlendMode blendMode) {
    // The fullest overload takes float box, alignment, colour, opacity and blend mode in one
    // native call.
    Intermediary.RenderableFont_Type__SWIG_17(swigCPtr, text, x, y, width, height, (int)alignment, ref color, opacity, (int)blendMode);
  }
}
}
