/*
 * Wraps a native font in a managed proxy that holds the native address and a flag saying whether
 * this proxy must delete that memory. Each property calls a private getter or setter, which calls
 * GraphicsPINVOKE with the handle. Native pointers that come back from native code are turned into
 * proxies through GetProxy, a shared cache keyed by address, so repeated lookups of one address
 * return one object. Equality and hashing use the native address. Dispose removes the proxy's
 * cache entry and then deletes the native object only if this proxy owns it. getCPtrDisown gives
 * ownership away so that a later Dispose leaves the native memory alone.
 */
namespace Engine.Graphics
{
using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;

[global::System.ComponentModel.TypeConverter(typeof(FontConverter))]
[global::System.ComponentModel.Editor("Gde.Controls.FontEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
public class Font : IDisposable {
  /// <summary>
  /// Native address of the font. Dispose replaces it with a zero handle, and a zero handle is how a
  /// second Dispose call knows the work is already done. HandleRef keeps this proxy reachable for
  /// the length of each P/Invoke call.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// True when this proxy must delete the native object. Public constructors set it; getCPtrDisown
  /// and Dispose clear it, so the native delete runs at most once per proxy.
  /// </summary>
  internal bool swigCMemOwn;

  /// <summary>
  /// When the cache already holds 128 entries and a new address arrives, the whole dictionary is
  /// cleared rather than one entry evicted, so the new proxy becomes its only entry.
  /// </summary>
  internal const int maxProxies = 128;
  /// <summary>
  /// Created lazily inside GetProxy. It is read or changed only while proxiesLock is held, because
  /// both GetProxy and Dispose (including Dispose run from the finalizer thread) touch it.
  /// </summary>
  static Dictionary<IntPtr, Font> proxies;
  private static readonly object proxiesLock = new object();

  /// <summary>
  /// Does not register the proxy in the cache. Objects built by the public constructors reach this
  /// constructor directly, so only proxies made through GetProxy are ever cached.
  /// </summary>
  internal Font(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null Font becomes a zero handle, so native calls receive a null pointer instead of the call
  /// throwing.
  /// </summary>
  internal static HandleRef getCPtr(Font obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Compares native addresses, so two distinct proxies for one native font are equal. Two disposed
  /// proxies both hold a zero handle and therefore also compare equal.
  /// </summary>
  public static bool operator ==(Font lhs, Font rhs) {
  if (Object.ReferenceEquals(lhs, rhs))
      return true;

  if ((object)lhs == null || (object)rhs == null)
      return false;

  return (lhs.swigCPtr.Handle == rhs.swigCPtr.Handle);
  }

  public static bool operator !=(Font lhs, Font rhs) {
    return !(lhs == rhs);
  }

  /// <summary>
  /// A non-Font argument casts to null, and since this is never null the result is false.
  /// </summary>
  public override bool Equals(object other) {
    return this == (other as Font);
  }

  /// <summary>
  /// Matches operator ==. After Dispose the handle is zero, so the hash becomes that of
  /// IntPtr.Zero.
  /// </summary>
  public override int GetHashCode() {
    return this.swigCPtr.Handle.GetHashCode();
  }

/// <summary>
/// Returns null for a zero pointer. cMemoryOwn is used only when a new proxy is created. On a cache
/// hit, the existing proxy keeps its own ownership flag: a first call with true and a second with
/// false return the same object, and that object still owns the native font.
/// </summary>
internal static Font GetProxy(IntPtr cPtr, bool cMemoryOwn) {
  if (cPtr == IntPtr.Zero)
  return null;

  lock (proxiesLock) {
  if (proxies == null)
  proxies = new Dictionary<IntPtr, Font>(maxProxies);

  Font result;
  if (!proxies.TryGetValue(cPtr, out result)) {
    result = new Font(cPtr, cMemoryOwn);
  // The count is checked before Add, so the dictionary never grows past maxProxies.
  if (proxies.Count >= maxProxies)
  proxies.Clear();
  proxies.Add(cPtr, result);
  }

  return result;
  }
}

  /// <summary>
  /// Lets an owned native font be deleted when the proxy is collected without an explicit Dispose.
  /// Dispose takes proxiesLock, so this also synchronises with other threads using the cache.
  /// </summary>
  ~Font() {
    Dispose();
  }

  /// <summary>
  /// The order is: drop the cache entry, delete the native object if owned, then zero the handle.
  /// Calling Dispose again finds a zero handle and only suppresses finalization.
  /// </summary>
  public virtual void Dispose() {
    if (swigCPtr.Handle != IntPtr.Zero) {
      // Removed before the native delete so a later native object at the same address does not
      // get this disposed proxy back. Only a cache entry that is this proxy is removed here.
      lock (proxiesLock) {
        Font cached;
        if (proxies != null && proxies.TryGetValue(swigCPtr.Handle, out cached) && Object.ReferenceEquals(cached, this))
          proxies.Remove(swigCPtr.Handle);
      }
      if (swigCMemOwn) {
        // The flag is cleared before the delete call, so nothing that runs after this point
        // deletes the same native object a second time.
        swigCMemOwn = false;
        GraphicsPINVOKE.delete_Font(swigCPtr);
      }
      // Zeroing the handle makes later property calls on this proxy pass a null pointer to native
      // code.
      swigCPtr = new HandleRef(null, IntPtr.Zero);
    }
    GC.SuppressFinalize(this);
  }

  /// <summary>
  /// Used when native code is to take ownership. The proxy stays usable, but its Dispose will no
  /// longer delete the native font. A null argument yields a zero handle and changes nothing.
  /// </summary>
  internal static HandleRef getCPtrDisown(Font obj) {
    if (obj == null)
      return new HandleRef(null, IntPtr.Zero);

    obj.swigCMemOwn = false;
    return obj.swigCPtr;
  }

  /// <summary>
  /// Lets a font name be assigned where a Font is expected. A null or empty string gives null
  /// rather than a native font; any other string builds a new owned proxy that is not cached.
  /// </summary>
  public static implicit operator Font(string s) {
    return (s != null && s.Length > 0) ? new Font(s) : null;
  }

  /// <summary>
  /// Reads the name from native code on each call, so it follows any later change made through
  /// Name.
  /// </summary>
  public override string ToString() {
    return this.GetName();
  }

  /// <summary>
  /// Static properties read and write process-wide native settings, not any one font instance.
  /// </summary>
  public static string PreloadString {
    get {
      return GetPreloadString();
    } 
    set {
      SetPreloadString(value);
    } 
  }

  public static int DefaultDpi {
    get {
      return GetDefaultDpi();
    } 
    set {
      SetDefaultDpi(value);
    } 
  }

  public string Name {
    get {
      return GetName();
    } 
    set {
      SetName(value);
    } 
  }

  public float Size {
    get {
      return GetSize();
    } 
    set {
      SetSize(value);
    } 
  }

  /// <summary>
  /// Browsable(false) hides these members from property grids. Name, Size and AspectRatio carry no
  /// such attribute and stay visible.
  /// </summary>
  [global::System.ComponentModel.Browsable(false)]
  public float Width {
    get {
      return GetWidth();
    } 
    set {
      SetWidth(value);
    } 
  }

  [global::System.ComponentModel.Browsable(false)]
  public float Height {
    get {
      return GetHeight();
    } 
    set {
      SetHeight(value);
    } 
  }

  public float AspectRatio {
    get {
      return GetAspectRatio();
    } 
    set {
      SetAspectRatio(value);
    } 
  }

  [global::System.ComponentModel.Browsable(false)]
  [global::System.ComponentModel.Editor("Gde.Controls.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
  public bool Bold {
    get {
      return IsBold();
    } 
    set {
      SetBold(value);
    } 
  }

  [global::System.ComponentModel.Browsable(false)]
  [global::System.ComponentModel.Editor("Gde.Controls.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
  public bool Italic {
    get {
      return IsItalic();
    } 
    set {
      SetItalic(value);
    } 
  }

  [global::System.ComponentModel.Browsable(false)]
  public string Style {
    get {
      return GetStyle();
    } 
    set {
      SetStyle(value);
    } 
  }

  [global::System.ComponentModel.Browsable(false)]
  public int HorizontalResolution {
    get {
      return GetHorizontalResolution();
    } 
    set {
      SetHorizontalResolution(value);
    } 
  }

  [global::System.ComponentModel.Browsable(false)]
  public int VerticalResolution {
    get {
      return GetVerticalResolution();
    } 
    set {
      SetVerticalResolution(value);
    } 
  }

  [global::System.ComponentModel.Browsable(false)]
  public float OutlineWidth {
    get {
      return GetOutlineWidth();
    } 
    set {
      SetOutlineWidth(value);
    } 
  }

  [global::System.ComponentModel.Browsable(false)]
  public float OutlineBlurRadius {
    get {
      return GetOutlineBlurRadius();
    } 
    set {
      SetOutlineBlurRadius(value);
    } 
  }

  [global::System.ComponentModel.Browsable(false)]
  public int OutlineColor {
    get {
      return GetOutlineColor();
    } 
    set {
      SetOutlineColor(value);
    } 
  }

  [global::System.ComponentModel.Browsable(false)]
  public float ShadowBlurRadius {
    get {
      return GetShadowBlurRadius();
    } 
    set {
      SetShadowBlurRadius(value);
    } 
  }

  [global::System.ComponentModel.Browsable(false)]
  public int ShadowColor {
    get {
      return GetShadowColor();
    } 
    set {
      SetShadowColor(value);
    } 
  }

  [global::System.ComponentModel.Browsable(false)]
  public int ShadowOffsetX {
    get {
      return GetShadowOffsetX();
    } 
    set {
      SetShadowOffsetX(value);
    } 
  }

  [global::System.ComponentModel.Browsable(false)]
  public int ShadowOffsetY {
    get {
      return GetShadowOffsetY();
    } 
    set {
      SetShadowOffsetY(value);
    } 
  }

  /// <summary>
  /// The enum crosses the native boundary as an int, and the private getter and setter do the
  /// casts.
  /// </summary>
  [global::System.ComponentModel.Browsable(false)]
  public FontEffects FontEffects {
    get {
      return GetFontEffects();
    } 
    set {
      SetFontEffects(value);
    } 
  }

  [global::System.ComponentModel.Browsable(false)]
  public GlyphOrigin GlyphOrigin {
    get {
      return GetGlyphOrigin();
    } 
    set {
      SetGlyphOrigin(value);
    } 
  }

  /// <summary>
  /// GlyphHeight and LineHeight are read-only; they have no native setter here.
  /// </summary>
  [global::System.ComponentModel.Browsable(false)]
  public int GlyphHeight {
    get {
      return GetGlyphHeight();
    } 
  }

  [global::System.ComponentModel.Browsable(false)]
  public int LineHeight {
    get {
      return GetLineHeight();
    } 
  }

  /// <summary>
  /// Each public constructor creates a new native font and takes ownership of it (true), without
  /// touching the proxy cache.
  /// </summary>
  public Font() : this(GraphicsPINVOKE.new_Font__SWIG_0(), true) {
  }

  public Font(string name) : this(GraphicsPINVOKE.new_Font__SWIG_1(name), true) {
  }

  public Font(string name, float size) : this(GraphicsPINVOKE.new_Font__SWIG_2(name, size), true) {
  }

  public Font(string name, float size, bool bold) : this(GraphicsPINVOKE.new_Font__SWIG_3(name, size, bold), true) {
  }

  public Font(string name, float size, bool bold, bool italic) : this(GraphicsPINVOKE.new_Font__SWIG_4(name, size, bold, italic), true) {
  }

  public Font(string name, float size, bool bold, bool italic, int horizontalRes, int verticalRes) : this(GraphicsPINVOKE.new_Font__SWIG_5(name, size, bold, italic, horizontalRes, verticalRes), true) {
  }

  public Font(string name, float size, string style) : this(GraphicsPINVOKE.new_Font__SWIG_6(name, size, style), true) {
  }

  public Font(string name, float size, string style, int horizontalRes, int verticalRes) : this(GraphicsPINVOKE.new_Font__SWIG_7(name, size, style, horizontalRes, verticalRes), true) {
  }

  /// <summary>
  /// The registration methods return whatever success flag native code reports. The unregister
  /// methods report nothing.
  /// </summary>
  public static bool RegisterSystemFontFile(string path) {
    bool ret = GraphicsPINVOKE.Font_RegisterSystemFontFile(path);
    return ret;
  }

  public static void UnregisterSystemFontFile(string path) {
    GraphicsPINVOKE.Font_UnregisterSystemFontFile(path);
  }

  public static bool RegisterFontFile(string path) {
    bool ret = GraphicsPINVOKE.Font_RegisterFontFile(path);
    return ret;
  }

  public static void UnregisterFontFile(string path) {
    GraphicsPINVOKE.Font_UnregisterFontFile(path);
  }

  /// <summary>
  /// Clears a native-side cache. The managed proxies dictionary is left untouched.
  /// </summary>
  public static bool EmptyFontCache() {
    bool ret = GraphicsPINVOKE.Font_EmptyFontCache();
    return ret;
  }

  private static string GetPreloadString() {
    string ret = GraphicsPINVOKE.Font_GetPreloadString();
    return ret;
  }

  private static void SetPreloadString(string arg0) {
    GraphicsPINVOKE.Font_SetPreloadString(arg0);
  }

  private static int GetDefaultDpi() {
    int ret = GraphicsPINVOKE.Font_GetDefaultDpi();
    return ret;
  }

  private static void SetDefaultDpi(int dpi) {
    GraphicsPINVOKE.Font_SetDefaultDpi(dpi);
  }

  public static string GetDebugLog() {
    string ret = GraphicsPINVOKE.Font_GetDebugLog();
    return ret;
  }

  /// <summary>
  /// The native copy is wrapped as owned, so disposing the returned proxy deletes the copy.
  /// </summary>
  public virtual Font Clone() {
    IntPtr tmp = GraphicsPINVOKE.Font_Clone(swigCPtr);
    global::Engine.Graphics.Font ret = null;
    if (tmp != IntPtr.Zero)
    {
      // The proxy class is chosen by the native type-name string: "class Font" gives a Font,
      // "class RenderableFont" gives a RenderableFont, and any other name leaves ret null. A zero
      // pointer also gives null.
      switch(CoreTypeId.GetFontTypeName(tmp))
      {
        case "class Font":
          ret = global::Engine.Graphics.Font.GetProxy(tmp, true);
          break;
        case "class RenderableFont":
          ret = global::Engine.Graphics.RenderableFont.GetProxy(tmp, true);
          break;
      }
    }

    return ret;
  }

  private string GetName() {
    string ret = GraphicsPINVOKE.Font_GetName(swigCPtr);
    return ret;
  }

  private void SetName(string name) {
    GraphicsPINVOKE.Font_SetName(swigCPtr, name);
  }

  private float GetSize() {
    float ret = GraphicsPINVOKE.Font_GetSize(swigCPtr);
    return ret;
  }

  private void SetSize(float size) {
    GraphicsPINVOKE.Font_SetSize(swigCPtr, size);
  }

  private float GetWidth() {
    float ret = GraphicsPINVOKE.Font_GetWidth(swigCPtr);
    return ret;
  }

  private void SetWidth(float width) {
    GraphicsPINVOKE.Font_SetWidth(swigCPtr, width);
  }

  private float GetHeight() {
    float ret = GraphicsPINVOKE.Font_GetHeight(swigCPtr);
    return ret;
  }

  private void SetHeight(float height) {
    GraphicsPINVOKE.Font_SetHeight(swigCPtr, height);
  }

  private float GetAspectRatio() {
    float ret = GraphicsPINVOKE.Font_GetAspectRatio(swigCPtr);
    return ret;
  }

  private void SetAspectRatio(float ratio) {
    GraphicsPINVOKE.Font_SetAspectRatio(swigCPtr, ratio);
  }

  private bool IsBold() {
    bool ret = GraphicsPINVOKE.Font_IsBold(swigCPtr);
    return ret;
  }

  private void SetBold(bool bold) {
    GraphicsPINVOKE.Font_SetBold(swigCPtr, bold);
  }

  private bool IsItalic() {
    bool ret = GraphicsPINVOKE.Font_IsItalic(swigCPtr);
    return ret;
  }

  private void SetItalic(bool italic) {
    GraphicsPINVOKE.Font_SetItalic(swigCPtr, italic);
  }

  private string GetStyle() {
    string ret = GraphicsPINVOKE.Font_GetStyle(swigCPtr);
    return ret;
  }

  private void SetStyle(string style) {
    GraphicsPINVOKE.Font_SetStyle(swigCPtr, style);
  }

  private int GetHorizontalResolution() {
    int ret = GraphicsPINVOKE.Font_GetHorizontalResolution(swigCPtr);
    return ret;
  }

  private void SetHorizontalResolution(int resolution) {
    GraphicsPINVOKE.Font_SetHorizontalResolution(swigCPtr, resolution);
  }

  private int GetVerticalResolution() {
    int ret = GraphicsPINVOKE.Font_GetVerticalResolution(swigCPtr);
    return ret;
  }

  private void SetVerticalResolution(int resolution) {
    GraphicsPINVOKE.Font_SetVerticalResolution(swigCPtr, resolution);
  }

  private float GetOutlineWidth() {
    float ret = GraphicsPINVOKE.Font_GetOutlineWidth(swigCPtr);
    return ret;
  }

  private void SetOutlineWidth(float width) {
    GraphicsPINVOKE.Font_SetOutlineWidth(swigCPtr, width);
  }

  private float GetOutlineBlurRadius() {
    float ret = GraphicsPINVOKE.Font_GetOutlineBlurRadius(swigCPtr);
    return ret;
  }

  private void SetOutlineBlurRadius(float radius) {
    GraphicsPINVOKE.Font_SetOutlineBlurRadius(swigCPtr, radius);
  }

  private int GetOutlineColor() {
    int ret = GraphicsPINVOKE.Font_GetOutlineColor(swigCPtr);
    return ret;
  }

  private void SetOutlineColor(int color) {
    GraphicsPINVOKE.Font_SetOutlineColor(swigCPtr, color);
  }

  private float GetShadowBlurRadius() {
    float ret = GraphicsPINVOKE.Font_GetShadowBlurRadius(swigCPtr);
    return ret;
  }

  private void SetShadowBlurRadius(float radius) {
    GraphicsPINVOKE.Font_SetShadowBlurRadius(swigCPtr, radius);
  }

  private int GetShadowColor() {
    int ret = GraphicsPINVOKE.Font_GetShadowColor(swigCPtr);
    return ret;
  }

  private void SetShadowColor(int color) {
    GraphicsPINVOKE.Font_SetShadowColor(swigCPtr, color);
  }

  private int GetShadowOffsetX() {
    int ret = GraphicsPINVOKE.Font_GetShadowOffsetX(swigCPtr);
    return ret;
  }

  private void SetShadowOffsetX(int offset) {
    GraphicsPINVOKE.Font_SetShadowOffsetX(swigCPtr, offset);
  }

  private int GetShadowOffsetY() {
    int ret = GraphicsPINVOKE.Font_GetShadowOffsetY(swigCPtr);
    return ret;
  }

  private void SetShadowOffsetY(int offset) {
    GraphicsPINVOKE.Font_SetShadowOffsetY(swigCPtr, offset);
  }

  private FontEffects GetFontEffects() {
    int effects = GraphicsPINVOKE.Font_GetFontEffects(swigCPtr);
    return (FontEffects)effects;
  }

  private void SetFontEffects(FontEffects effects) {
    GraphicsPINVOKE.Font_SetFontEffects(swigCPtr, (int)effects);
  }

  private GlyphOrigin GetGlyphOrigin() {
    int origin = GraphicsPINVOKE.Font_GetGlyphOrigin(swigCPtr);
    return (GlyphOrigin)origin;
  }

  private void SetGlyphOrigin(GlyphOrigin origin) {
    GraphicsPINVOKE.Font_SetGlyphOrigin(swigCPtr, (int)origin);
  }

  private int GetGlyphHeight() {
    int ret = GraphicsPINVOKE.Font_GetGlyphHeight(swigCPtr);
    return ret;
  }

  private int GetLineHeight() {
    int ret = GraphicsPINVOKE.Font_GetLineHeight(swigCPtr);
    return ret;
  }

  /// <summary>
  /// This is the only method here that checks for a pending exception recorded during the native
  /// call; if there is one, it is thrown here after width and height have been written.
  /// </summary>
  public void GetTextSize(string text, out int width, out int height) {
    GraphicsPINVOKE.Font_GetTextSize(swigCPtr, text, out width, out height);
    if (GraphicsPINVOKE.SWIGPendingException.Pending) throw GraphicsPINVOKE.SWIGPendingException.Retrieve();
  }

  public int GetTextWidth(string text) {
    int ret = GraphicsPINVOKE.Font_GetTextWidth(swigCPtr, text);
    return ret;
  }

  public int GetTextHeight(string text) {
    int ret = GraphicsPINVOKE.Font_GetTextHeight(swigCPtr, text);
    return ret;
  }

  /// <summary>
  /// Passes the text and the pixel width to native code and returns the string native code
  /// produces.
  /// </summary>
  public string BreakText(string text, int width) {
    string ret = GraphicsPINVOKE.Font_BreakText(swigCPtr, text, width);
    return ret;
  }

  /// <summary>
  /// Draws the text at x, y in the given color into the image, which is passed as a native handle
  /// through Image.getCPtr.
  /// </summary>
  public void Type(string text, int x, int y, int color, Image image) {
    GraphicsPINVOKE.Font_Type(swigCPtr, text, x, y, color, global::Engine.Graphics.Image.getCPtr(image));
  }
}
}
