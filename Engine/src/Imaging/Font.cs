namespace Engine.Imaging
{

using System;
using System.Runtime.InteropServices;
using System.ComponentModel;

/// <summary>
/// <para>This class represents a font, and provides methods for rendering text with the font.</para>
/// 
/// <para>A single font object can hold many different sizes.  Therefore, when rendering
/// varying sizes of text, it is not necessary to create a different font object for each size.</para> 
/// 
/// <para>Font objects perform a great deal of internal-caching.  Therefore it is a good idea to use
/// the same font object consistently.  The caches are only cleared when the font is deleted.</para>
/// 
/// <para>The specific font file format is determined by the installer.  For example,
/// Freetype uses the Freetype Library, which handles a number of font formats, including
/// TrueType.</para>
/// 
/// <para>Depending on the implementation, the font class may also handle other font-related tasks,
/// such as using different text styles: Bold, Italic, outlines, and shadows.  There are also
/// methods for returning the width and height of a string to be printed in the font.</para>
/// 
/// <para>The main job of the font class is to render text on to other surfaces.</para>
/// </summary>
/// <version>1.17</version>
/// <date>08/07/2008</date>
[TypeConverter(typeof(FontConverter))]
[Editor("Gde.Editors.FontEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
public class Font : IDisposable {
  /// <summary>
  /// Cache of non-owning wrappers, keyed by native pointer, so that repeated lookups of the same
  /// borrowed native font return the same managed object. Owning wrappers are never stored here,
  /// and the cache is created lazily on first use.
  /// </summary>
  private static System.Collections.Generic.Dictionary<IntPtr, Font> proxies;
  private HandleRef swigCPtr;
  [EditorBrowsable(EditorBrowsableState.Never)]
  internal bool swigCMemOwn;
  /// <summary>
  /// Shared by every construction path. When cMemoryOwn is false, the native object belongs to
  /// someone else, so the finalizer is switched off here and this wrapper never deletes it from the
  /// finalizer thread.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  internal Font(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
    if (!swigCMemOwn) GC.SuppressFinalize(this);
  }

  /// <summary>
  /// A null Font maps to a zero handle, so native calls receive a null pointer rather than a
  /// managed NullReferenceException.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  internal static HandleRef GetCPtr(Font obj) {
    return ((object)obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  [EditorBrowsable(EditorBrowsableState.Never)]
  internal void OwnCMemory() {
    if (!swigCMemOwn) {
      // Once this wrapper takes ownership, any cached non-owning proxy for the same pointer is
      // dropped. GetProxy then cannot hand out a borrowed wrapper for memory this object will
      // delete.
      InvalidateProxy(swigCPtr.Handle);
      swigCMemOwn = true;
      // The finalizer was suppressed while the object was borrowed, so it must be re-registered or
      // an owned native font would never be freed if Dispose is not called.
      GC.ReRegisterForFinalize(this);
    }
  }

  [EditorBrowsable(EditorBrowsableState.Never)]
  internal void DisownCMemory() {
    // Native code now owns the object. Suppressing the finalizer keeps this wrapper from deleting
    // memory it no longer controls, while the handle stays usable for calls.
    if (swigCMemOwn) {
      swigCMemOwn = false;
      GC.SuppressFinalize(this);
    }
  }

  public void Dispose() {
    // Ownership and the pointer are read before Dispose(true), because that call clears
    // swigCMemOwn and zeroes swigCPtr.
    bool owned = swigCMemOwn;
    IntPtr ptr = swigCPtr.Handle;
    Dispose(true);
    // An owning wrapper is never in the proxy cache, so it only needs its finalizer suppressed. A
    // borrowed wrapper is removed from the cache so that later GetProxy calls do not return this
    // now-disposed object.
    if (owned) GC.SuppressFinalize(this);
    else InvalidateProxy(ptr);
  }

  protected virtual void Dispose(bool disposing) {
    if (swigCPtr.Handle != IntPtr.Zero) {
      // Whether called explicitly or from the finalizer, the native object is deleted only when
      // this wrapper owns it.
      if (swigCMemOwn) {
        Delete();
        swigCMemOwn = false;
      }
      // Zeroing the handle makes IsDisposed true and turns any later Dispose, explicit or from the
      // finalizer, into a no-op.
      swigCPtr = new HandleRef(null, IntPtr.Zero);
    }
  }

/// <summary>
/// <para>Returns whether the object is disposed or not.</para>
/// </summary>
/// <version>1.1</version>
/// <date>06/09/2007</date>
  [Engine.Framework.NonSerializable]
  [Browsable(false)]
  public bool IsDisposed {
    // True after Dispose, and also for a wrapper built around a zero pointer.
    get { return (swigCPtr.Handle == IntPtr.Zero); }
  }

  public static bool operator ==(Font lhs, Font rhs) {
    // Identity, including both sides being null, counts as equal before any handle is read.
    if (Object.ReferenceEquals(lhs, rhs))
      return (true);
    // Exactly one side is null here, so the result is unequal; a null Font never equals a disposed
    // Font.
    if (((object)lhs == null) || ((object)rhs == null))
      return (false);
    // Equality is by native pointer, so two distinct wrappers around the same native font are
    // equal. Any two disposed fonts are also equal, since both handles are zero.
    return (lhs.swigCPtr.Handle == rhs.swigCPtr.Handle);
  }

  public static bool operator !=(Font lhs, Font rhs) {
    return !(lhs == rhs);
  }

  public override bool Equals(object other) {
    return this == (other as Font);
  }

  /// <summary>
  /// Matches operator ==, but the hash changes once Dispose zeroes the handle. A Font disposed
  /// while used as a dictionary or set key can no longer be found there.
  /// </summary>
  public override int GetHashCode() {
    return swigCPtr.Handle.GetHashCode();
  }

  /// <summary>
  /// A zero pointer yields null rather than a wrapper. An owning request always gets a fresh
  /// wrapper, so exactly one managed object is responsible for deleting the native font. A borrowed
  /// request reuses the cached wrapper when one exists.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  internal static Font GetProxy(IntPtr cPtr, bool cMemoryOwn) {
    if (cPtr == IntPtr.Zero)
      return (null);
    if (cMemoryOwn)
      return new Font(cPtr, true);

    if (proxies == null)
        proxies = new System.Collections.Generic.Dictionary<IntPtr, Font>();
    Font result;
    if (!proxies.TryGetValue(cPtr, out result)) {
      result = new Font(cPtr, false);

      // The cache is bounded by clearing it wholesale once it holds 1024 entries, not by evicting
      // one entry. Wrappers handed out earlier stay valid. A later lookup for the same pointer
      // simply builds a new wrapper, which still compares equal through the handle.
      if (proxies.Count >= 1024)
        proxies.Clear();

      proxies.Add(cPtr, result);
    }
    return result;
  }

  [EditorBrowsable(EditorBrowsableState.Never)]
  internal virtual void InvalidateProxy(IntPtr cPtr) {
    // A zero pointer is never cached, so it is ignored, as is a call made before any proxy was
    // created.
    if (cPtr != IntPtr.Zero && proxies != null)
      proxies.Remove(cPtr);
  }

  /// <summary>
  /// Runs only for wrappers whose finalizer was not suppressed, that is, owning ones that were
  /// never disposed explicitly.
  /// </summary>
  ~Font() {
    Dispose(false);
  }

  internal virtual void Delete() {
    Intermediary.delete_Font(swigCPtr);
  }

/// <summary>
/// <para>Used internally by SWIG to pass objects around.  Use at your own risk.</para>
/// </summary>
/// <version>1.08</version>
/// <date>07/26/2007</date>
  [EditorBrowsable(EditorBrowsableState.Never)]
  internal static HandleRef GetCPtrAndDisownCMemory(Font obj) {
    // A null Font passes a zero handle. Otherwise ownership moves to the native callee, and this
    // wrapper stops deleting the object but keeps the same handle for further calls.
    if ((object)obj == null) {
      return new HandleRef(null, IntPtr.Zero);
    } else {
      // A wrapper that does not own its native object hands over the handle unchanged, since there
      // is no ownership to give up.
      if (obj.swigCMemOwn) {
        obj.DisownCMemory();
        return obj.swigCPtr;
      } else {
        return obj.swigCPtr;
      }
    }
  }

  /// <summary>
  /// <para>Allows you to pass a string as a font where a font object is expected.  The
  /// font object is created for you using the filename.</para>
  /// </summary>
  /// <version>1.08</version>
  /// <date>07/26/2007</date>
  public static implicit operator Font(string s) {
    // Null or empty text yields a null Font rather than an empty one. Any other string builds a
    // new owning native font, so every implicit conversion allocates one that should be disposed.
    if (s == null || s.Length == 0)
      return (null);
    else
      return (new Font(s));
  }

  /// <summary>
  /// <para>Returns the Name property of the font.</para>
  /// </summary>
  /// <version>1.08</version>
  /// <date>07/26/2007</date>
  public override string ToString() {
    return (Name);
  }

  /// <summary>
  /// <para>This static property takes the string that indicates what font glyphs
  /// to preload when Engine inits fonts.  This method does not affect any currently
  /// loaded or pre-loaded fonts.</para>
  /// </summary>
  /// <version>1.13</version>
  /// <date>08/04/2007</date>
  public static string PreloadString {
    get {
      return GetPreloadString();
    }
    set {
      SetPreloadString(value);
    }
  }

  /// <summary>
  /// <para>Static property.  Specifies the default DPI (dots per inch) for all fonts.</para>
  /// </summary>
  /// <version>1.13</version>
  /// <date>08/04/2007</date>
  public static int DefaultDpi {
    get {
      return GetDefaultDpi();
    }
    set {
      SetDefaultDpi(value);
    }
  }

  /// <summary>
  /// <para>Read/write property.  Returns/sets the name of the font.  The name can
  /// be set at any time, and will affect how new fonts are loaded.</para>
  /// </summary>
  /// <version>1.08</version>
  /// <date>07/26/2007</date>
  public string Name {
    get {
      return GetName();
    }
    set {
      SetName(value);
    }
  }

  /// <summary>
  /// <para>Provides access to the font size.</para>
  /// </summary>
  /// <version>1.31</version>
  /// <date>08/17/2008</date>
  public float Size {
    get {
      return GetSize();
    }
    set {
      SetSize(value);
    }
  }

  /// <summary>
  /// <para>Provides access to the width of the strokes (vertical lines) of the font.
  /// If the width is less than the height, the font will appear extended/stretched.
  /// This value can be any floating point value or zero.  For performance reasons, use
  /// the Size property to create an appropriately sized font instead of using these
  /// properties.</para>
  /// </summary>
  /// <version>1.31</version>
  /// <date>08/17/2008</date>
  [Browsable(false)]
  public float Width {
    get {
      return GetWidth();
    }
    set {
      SetWidth(value);
    }
  }

  /// <summary>
  /// <para>Provides access to the height of the strokes (horizontal lines) of the font.
  /// If the height is less than the width, the font will appear extended/stretched.
  /// This value can be any floating point value or zero.  For performance reasons, use
  /// the Size property to create an appropriately sized font instead of using these
  /// properties.</para>
  /// </summary>
  /// <version>1.31</version>
  /// <date>08/17/2008</date>
  [Browsable(false)]
  public float Height {
    get {
      return GetHeight();
    }
    set {
      SetHeight(value);
    }
  }

  /// <summary>
  /// <para>Provides access to the aspect ratio of the font.  For example,
  /// an aspect ratio of 2 means the font will appear to stretched to twice the width
  /// of its height.  This property can be any floating point value, with an absolute
  /// value greater than or equal to 1.  This property changes the behavior of the
  /// Width and Height properties, and cannot be used by itself.  If you just want
  /// to stretch the font, use the Width and Height properties instead.</para>
  /// </summary>
  /// <version>1.31</version>
  /// <date>08/17/2008</date>
  public float AspectRatio {
    get {
      return GetAspectRatio();
    }
    set {
      SetAspectRatio(value);
    }
  }

  /// <summary>
  /// <para>Property.  Returns/sets whether the fonts is currently in bold mode.  True indicates bold
  /// mode is on, false indicates it is off.</para>
  /// </summary>
  /// <version>1.14</version>
  /// <date>08/05/2007</date>
  [Browsable(false)]
  [Editor("Gde.Editors.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
  public bool Bold {
    get {
      return IsBold();
    }
    set
    {
        SetBold(value);
    }
  }

  /// <summary>
  /// <para>Property.  Returns/sets whether the fonts is currently in italic mode.
  /// True indicates italic mode is on, false indicates it is off.</para>
  /// </summary>
  /// <version>1.14</version>
  /// <date>08/05/2007</date>
  [Editor("Gde.Editors.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
  [Browsable(false)]
  public bool Italic {
    get {
      return IsItalic();
    }
    set {
      SetItalic(value);
    }
  }

  /// <summary>
  /// <para>Property.  Allows the user to get/set the style with a string.  The possible
  /// strings are "Bold", "Italic", and "Bold Italic".</para>
  /// </summary>
  /// <version>1.14</version>
  /// <date>08/05/2007</date>
  [Browsable(false)]
  public string Style {
    get {
      return GetStyle();
    }
    set {
      SetStyle(value);
    }
  }

  /// <summary>
  /// <para>Gets/sets the horizontal resolution in DPI (dots per inch) for this font.</para>
  /// </summary>
  /// <version>1.14</version>
  /// <date>08/05/2007</date>
  [Browsable(false)]
  public int HorizontalResolution {
    get {
      return GetHorizontalResolution();
    }
    set {
      SetHorizontalResolution(value);
    }
  }

  /// <summary>
  /// <para>Gets/sets the vertical resolution in DPI (dots per inch).</para>
  /// </summary>
  /// <version>1.14</version>
  /// <date>08/05/2007</date>
  [Browsable(false)]
  public int VerticalResolution {
    get {
      return GetVerticalResolution();
    }
    set {
      SetVerticalResolution(value);
    }
  }

  /// <summary>
  /// <para>Gets/sets the outline width for the font effects implementation.
  /// Zero width implies the outline will be the same as the normal
  /// text.</para>
  /// </summary>
  /// <version>1.14</version>
  /// <date>08/05/2007</date>
  [Browsable(false)]
  public float OutlineWidth {
    get {
      return GetOutlineWidth();
    }
    set {
      SetOutlineWidth(value);
    }
  }

  /// <summary>
  /// <para>Gets/sets the attribute for the outline blur approximation.  Zero
  /// radius implies there will be no blur.  Greater values create
  /// a wider blur.</para>
  /// </summary>
  /// <version>1.14</version>
  /// <date>08/05/2007</date>
  [Browsable(false)]
  public float OutlineBlurRadius {
    get {
      return GetOutlineBlurRadius();
    }
    set {
      SetOutlineBlurRadius(value);
    }
  }

  /// <summary>
  /// <para>Gets/sets the color for the outline (packed into an int).</para>
  /// </summary>
  /// <version>1.14</version>
  /// <date>08/05/2007</date>
  [Browsable(false)]
  public int OutlineColor {
    get {
      return GetOutlineColor();
    }
    set {
      SetOutlineColor(value);
    }
  }

  /// <summary>
  /// <para>Gets/sets the attribute for the shadow blur approximation.  Zero
  /// radius implies there will be no blur.  Greater values create
  /// a wider blur.</para>
  /// </summary>
  /// <version>1.14</version>
  /// <date>08/05/2007</date>
  [Browsable(false)]
  public float ShadowBlurRadius {
    get {
      return GetShadowBlurRadius();
    }
    set {
      SetShadowBlurRadius(value);
    }
  }

  /// <summary>
  /// <para>Gets/sets the default color for the shadow color (packed into an int).</para>
  /// </summary>
  /// <version>1.14</version>
  /// <date>08/05/2007</date>
  [Browsable(false)]
  public int ShadowColor {
    get {
      return GetShadowColor();
    }
    set {
      SetShadowColor(value);
    }
  }

  /// <summary>
  /// <para>Gets/sets the offset of the shadow text with respect to the original text
  /// in the horizontal direction.</para>
  /// </summary>
  /// <version>1.14</version>
  /// <date>08/05/2007</date>
  [Browsable(false)]
  public int ShadowOffsetX {
    get {
      return GetShadowOffsetX();
    }
    set {
      SetShadowOffsetX(value);
    }
  }

  /// <summary>
  /// <para>Gets/sets the offset of the shadow text with respect to the original text
  /// in the vertical direction.</para>
  /// </summary>
  /// <version>1.14</version>
  /// <date>08/05/2007</date>
  [Browsable(false)]
  public int ShadowOffsetY {
    get {
      return GetShadowOffsetY();
    }
    set {
      SetShadowOffsetY(value);
    }
  }

  /// <summary>
  /// <para>Gets/sets the enabled font effects, for all subsequent font rendering, including
  /// the current font and set of attributes.  This property can
  /// be set with a combination of FontEffects values.</para>
  /// </summary>
  /// <version>1.14</version>
  /// <date>08/05/2007</date>
  [Browsable(false)]
  public FontEffects FontEffects {
    get {
      return GetFontEffects();
    }
    set {
      SetFontEffects(value);
    }
  }

  /// <summary>
  /// <para>Gets/sets the glyph origin, which specifies the start of a glyph when measuring
  /// text height.  For TrueType fonts, GlyphOrigin.Ascender works well.
  /// GlyphOrigin.Baseline is necessary for bitmap fonts.</para>
  /// </summary>
  /// <version>1.14</version>
  /// <date>08/05/2007</date>
  [Browsable(false)]
  public GlyphOrigin GlyphOrigin {
    get {
      return GetGlyphOrigin();
    }
    set {
      SetGlyphOrigin(value);
    }
  }

  /// <summary>
  /// <para>Gets the glyph height.</para>
  /// </summary>
  /// <version>1.14</version>
  /// <date>08/05/2007</date>
  [Browsable(false)]
  public int GlyphHeight {
    get {
      return GetGlyphHeight();
    }
  }

  /// <summary>
  /// <para>Returns the line height for this font in pixels.</para>
  /// </summary>
  /// <version>1.14</version>
  /// <date>12/02/2007</date>
  [Browsable(false)]
  public int LineHeight {
    get {
      return GetLineHeight();
    }
  }

/// <summary>
/// <para>Creates an empty font object.</para>
/// </summary>
/// <version>1.08</version>
/// <date>07/26/2007</date>
  public Font() : this(Intermediary.new_Font__SWIG_0(), true) {
  }

/// <summary>
/// <para>Constructs from a filename.</para>
/// </summary>
/// <version>1.08</version>
/// <date>07/26/2007</date>
  public Font(string name) : this(Intermediary.new_Font__SWIG_1(name), true) {
  }

/// <summary>
/// <para>Constructor that allows specification of the name and point size.</para>
/// </summary>
/// <version>1.08</version>
/// <date>07/26/2007</date>
  public Font(string name, float size) : this(Intermediary.new_Font__SWIG_2(name, size), true) {
  }

/// <summary>
/// <para>Constructor that allows specification of the name, point size, and the boldness.</para>
/// </summary>
/// <version>1.08</version>
/// <date>07/26/2007</date>
  public Font(string name, float size, bool bold) : this(Intermediary.new_Font__SWIG_3(name, size, bold), true) {
  }

/// <summary>
/// <para>Constructor that allows specification of the name, point size, the boldness,
/// and the italicization.</para>
/// </summary>
/// <version>1.08</version>
/// <date>07/26/2007</date>
  public Font(string name, float size, bool bold, bool italic) : this(Intermediary.new_Font__SWIG_4(name, size, bold, italic), true) {
  }

/// <summary>
/// <para>Constructor that allows specification of the various font attributes, and the
/// resolution (DPI).</para>
/// </summary>
/// <version>1.08</version>
/// <date>07/26/2007</date>
  public Font(string name, float size, bool bold, bool italic, int horizontalRes, int verticalRes) : this(Intermediary.new_Font__SWIG_5(name, size, bold, italic, horizontalRes, verticalRes), true) {
  }

/// <summary>
/// <para>Constructor that allows specification of the name, point size and a style string.</para>
/// </summary>
/// <version>1.08</version>
/// <date>07/26/2007</date>
  public Font(string name, float size, string style) : this(Intermediary.new_Font__SWIG_6(name, size, style), true) {
  }

/// <summary>
/// <para>Constructor that allows specification of the various font attributes, and the
/// resolution (DPI).</para>
/// </summary>
/// <version>1.08</version>
/// <date>07/26/2007</date>
  public Font(string name, float size, string style, int horizontalRes, int verticalRes) : this(Intermediary.new_Font__SWIG_7(name, size, style, horizontalRes, verticalRes), true) {
  }

/// <summary>
/// <para>Registers a font file with the system for all processes.  Returns whether
/// the registration succeeded.  There is also an "UnregisterSystemFontFile" method.</para>
/// </summary>
/// <version>1.08</version>
/// <date>07/26/2007</date>
  public static bool RegisterSystemFontFile(string fileName) {
    bool ret = Intermediary.Font_RegisterSystemFontFile(fileName);
    return ret;
  }

/// <summary>
/// <para>Unregisters a font file registered with the RegisterSystemFontFile method.</para>
/// </summary>
/// <version>1.08</version>
/// <date>07/26/2007</date>
  public static void UnregisterSystemFontFile(string fileName) {
    Intermediary.Font_UnregisterSystemFontFile(fileName);
  }

/// <summary>
/// <para>Registers the specified file as a font for internal use.</para>
/// </summary>
/// <version>1.08</version>
/// <date>07/26/2007</date>
  public static bool RegisterFontFile(string path) {
    bool ret = Intermediary.Font_RegisterFontFile(path);
    return ret;
  }

/// <summary>
/// <para>Unregisters a font set with the RegisterFontFile(string) method.</para>
/// </summary>
/// <version>1.08</version>
/// <date>07/26/2007</date>
  public static void UnregisterFontFile(string path) {
    Intermediary.Font_UnregisterFontFile(path);
  }

/// <summary>
/// <para>Frees all of the memory associated with the cached glyphs (for all fonts).
/// Returns true if all of the cached glyphs are free.</para>
/// </summary>
/// <version>1.08</version>
/// <date>07/26/2007</date>
  public static bool EmptyFontCache() {
    bool ret = Intermediary.Font_EmptyFontCache();
    return ret;
  }

  private static unsafe string GetPreloadString() {
    // The native preload string is read as a null-terminated UTF-16 buffer (char*), unlike Name
    // and Style, which are read as 8-bit strings. The text is copied into a managed string, so
    // later native changes do not affect the returned value.
    return new string((char*)Intermediary.Font_GetPreloadString().ToPointer());
  }

  private static void SetPreloadString(string arg0) {
    Intermediary.Font_SetPreloadString(arg0);
  }

  private static int GetDefaultDpi() {
    int ret = Intermediary.Font_GetDefaultDpi();
    return ret;
  }

  private static void SetDefaultDpi(int dpi) {
    Intermediary.Font_SetDefaultDpi(dpi);
  }

/// <summary>
/// <para>Gets the log for debugging purposes.</para>
/// </summary>
/// <version>1.08</version>
/// <date>07/26/2007</date>
  public static string GetDebugLog(bool verbose) {
    return Intermediary.Font_GetDebugLog__SWIG_0(verbose);
  }

/// <summary>
/// <para>Gets the log for debugging purposes.</para>
/// </summary>
/// <version>1.08</version>
/// <date>07/26/2007</date>
  public static string GetDebugLog() {
    return Intermediary.Font_GetDebugLog__SWIG_1();
  }

/// <summary>
/// <para>Creates a copy of the current font object.</para>
/// </summary>
/// <version>1.08</version>
/// <date>07/26/2007</date>
  public virtual Font Clone() {
    // The clone is a new native object, and the wrapper returned for it owns it, so the caller is
    // responsible for disposing it.
    IntPtr cPtr = Intermediary.Font_Clone(swigCPtr);
    Font ret = null;
    // A zero pointer from the native clone returns null without consulting the type id.
    if (cPtr != IntPtr.Zero)
    switch (TypeId.GetFontTypeId(cPtr))
    {
    // The native type id selects the managed class, so a RenderableFont clone comes back as a
    // RenderableFont, not a plain Font. Any id other than 1 or 2 yields null.
    case 1:
        ret = Font.GetProxy(cPtr, true);
        break;
    case 2:
        ret = Engine.Graphics.RenderableFont.GetProxy(cPtr, true);
        break;
    default:
        break;
    }
    return ret;
  }

  private unsafe string GetName() {
    // Name is read as a null-terminated 8-bit string (sbyte*), which the String constructor
    // decodes with the system default code page, and is copied at once. Style is read the same
    // way.
    return new string((sbyte*)Intermediary.Font_GetName(swigCPtr).ToPointer());
  }

  private void SetName(string name) {
    Intermediary.Font_SetName(swigCPtr, name);
  }

  private float GetSize() {
    float ret = Intermediary.Font_GetSize(swigCPtr);
    return ret;
  }

  private void SetSize(float size) {
    Intermediary.Font_SetSize(swigCPtr, size);
  }

  private float GetWidth() {
    float ret = Intermediary.Font_GetWidth(swigCPtr);
    return ret;
  }

  private void SetWidth(float width) {
    Intermediary.Font_SetWidth(swigCPtr, width);
  }

  private float GetHeight() {
    float ret = Intermediary.Font_GetHeight(swigCPtr);
    return ret;
  }

  private void SetHeight(float height) {
    Intermediary.Font_SetHeight(swigCPtr, height);
  }

  private float GetAspectRatio() {
    float ret = Intermediary.Font_GetAspectRatio(swigCPtr);
    return ret;
  }

  private void SetAspectRatio(float ratio) {
    Intermediary.Font_SetAspectRatio(swigCPtr, ratio);
  }

  private bool IsBold() {
    bool ret = Intermediary.Font_IsBold(swigCPtr);
    return ret;
  }

  private void SetBold(bool bold) {
    Intermediary.Font_SetBold(swigCPtr, bold);
  }

  private bool IsItalic() {
    bool ret = Intermediary.Font_IsItalic(swigCPtr);
    return ret;
  }

  private void SetItalic(bool italic) {
    Intermediary.Font_SetItalic(swigCPtr, italic);
  }

  private unsafe string GetStyle() {
    return new string((sbyte*)Intermediary.Font_GetStyle(swigCPtr).ToPointer());
  }

  private void SetStyle(string style) {
    Intermediary.Font_SetStyle(swigCPtr, style);
  }

  private int GetHorizontalResolution() {
    int ret = Intermediary.Font_GetHorizontalResolution(swigCPtr);
    return ret;
  }

  private void SetHorizontalResolution(int resolution) {
    Intermediary.Font_SetHorizontalResolution(swigCPtr, resolution);
  }

  private int GetVerticalResolution() {
    int ret = Intermediary.Font_GetVerticalResolution(swigCPtr);
    return ret;
  }

  private void SetVerticalResolution(int resolution) {
    Intermediary.Font_SetVerticalResolution(swigCPtr, resolution);
  }

/// <summary>
/// <para>Sets both horizontal and vertical resolutions.</para>
/// </summary>
/// <version>1.08</version>
/// <date>07/26/2007</date>
  public void SetResolution(int horizontalRes, int verticalRes) {
    Intermediary.Font_SetResolution(swigCPtr, horizontalRes, verticalRes);
  }

  private float GetOutlineWidth() {
    float ret = Intermediary.Font_GetOutlineWidth(swigCPtr);
    return ret;
  }

  private void SetOutlineWidth(float width) {
    Intermediary.Font_SetOutlineWidth(swigCPtr, width);
  }

  private float GetOutlineBlurRadius() {
    float ret = Intermediary.Font_GetOutlineBlurRadius(swigCPtr);
    return ret;
  }

  private void SetOutlineBlurRadius(float radius) {
    Intermediary.Font_SetOutlineBlurRadius(swigCPtr, radius);
  }

  private int GetOutlineColor() {
    int ret = Intermediary.Font_GetOutlineColor(swigCPtr);
    return ret;
  }

  private void SetOutlineColor(int color) {
    Intermediary.Font_SetOutlineColor(swigCPtr, color);
  }

  private float GetShadowBlurRadius() {
    float ret = Intermediary.Font_GetShadowBlurRadius(swigCPtr);
    return ret;
  }

  private void SetShadowBlurRadius(float radius) {
    Intermediary.Font_SetShadowBlurRadius(swigCPtr, radius);
  }

  private int GetShadowColor() {
    int ret = Intermediary.Font_GetShadowColor(swigCPtr);
    return ret;
  }

  private void SetShadowColor(int color) {
    Intermediary.Font_SetShadowColor(swigCPtr, color);
  }

  private int GetShadowOffsetX() {
    int ret = Intermediary.Font_GetShadowOffsetX(swigCPtr);
    return ret;
  }

  private void SetShadowOffsetX(int offset) {
    Intermediary.Font_SetShadowOffsetX(swigCPtr, offset);
  }

  private int GetShadowOffsetY() {
    int ret = Intermediary.Font_GetShadowOffsetY(swigCPtr);
    return ret;
  }

  private void SetShadowOffsetY(int offset) {
    Intermediary.Font_SetShadowOffsetY(swigCPtr, offset);
  }

/// <summary>
/// <para>Sets the shadow offset.</para>
/// </summary>
/// <version>1.08</version>
/// <date>07/26/2007</date>
  public void SetShadowOffset(int offsetX, int offsetY) {
    Intermediary.Font_SetShadowOffset(swigCPtr, offsetX, offsetY);
  }

  private FontEffects GetFontEffects() {
    // The native side stores effects as an int, so combined FontEffects flags pass through
    // unchanged in both directions.
    return (FontEffects)Intermediary.Font_GetFontEffects(swigCPtr);
  }

  private void SetFontEffects(FontEffects effects) {
    Intermediary.Font_SetFontEffects(swigCPtr, (int)effects);
  }

  private GlyphOrigin GetGlyphOrigin() {
    return (GlyphOrigin)Intermediary.Font_GetGlyphOrigin(swigCPtr);
  }

  private void SetGlyphOrigin(GlyphOrigin origin) {
    Intermediary.Font_SetGlyphOrigin(swigCPtr, (int)origin);
  }

  private int GetGlyphHeight() {
    int ret = Intermediary.Font_GetGlyphHeight(swigCPtr);
    return ret;
  }

  private int GetLineHeight() {
    int ret = Intermediary.Font_GetLineHeight(swigCPtr);
    return ret;
  }

/// <summary>
/// <para>Gets the size of the specified string.</para>
/// 
/// <para>Because different glyphs have different sizes, and
/// there are two dimensions (width, height), this method
/// is not as simple as the "strlen" function in C/C++.  This
/// method determines the width and height of the largest
/// rectangle the string will fit into using this font.</para>
/// </summary>
/// <version>1.08</version>
/// <date>07/26/2007</date>
  public void GetTextSize(string text, out int width, out int height) {
    Intermediary.Font_GetTextSize(swigCPtr, text, out width, out height);
    // A native failure is not thrown during the call itself. It is recorded as a pending exception
    // and rethrown here, so width and height should not be trusted when this throws.
    if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
  }

/// <summary>
/// <para>Gets the width of the string if the specified text is rendered
/// with this font.</para>
/// </summary>
/// <version>1.08</version>
/// <date>07/26/2007</date>
  public int GetTextWidth(string text) {
    int ret = Intermediary.Font_GetTextWidth(swigCPtr, text);
    return ret;
  }

/// <summary>
/// <para>Gets the height of the string if the specified text is rendered
/// with this font.</para>
/// </summary>
/// <version>1.08</version>
/// <date>07/26/2007</date>
  public int GetTextHeight(string text) {
    int ret = Intermediary.Font_GetTextHeight(swigCPtr, text);
    return ret;
  }

/// <summary>
/// <para>Breaks the specified text into lines that all have with a maximum
/// width specified by the second argument.  This method just returns
/// a new string with the same contents as the text
/// passed in, except some of the space characters (' ') are replaced
/// by line breaks '\n'.  This method does not actually render the new
/// text.  To accomplish that use the returned string in the Type
/// method.</para>
/// </summary>
/// <version>1.08</version>
/// <date>07/26/2007</date>
  public string BreakText(string text, int width) {
    return Intermediary.Font_BreakText(swigCPtr, text, width);
  }

/// <summary>
/// <para>Writes the provided text to the specified image at the provided XY position using this
/// font and its current attributes and the given color.</para>
/// <example>
/// font.Type("Hello World!", 100, 65, color, myImage); // Renders a message on myImage at coordinates 100, 65.
/// </example>
/// </summary>
/// <version>1.08</version>
/// <date>07/26/2007</date>
  public void Type(string text, int x, int y, int color, Image image) {
    Intermediary.Font_Type(swigCPtr, text, x, y, color, Image.GetCPtr(image));
    // As in GetTextSize, errors raised while rendering surface only after the native call returns.
    // Only this method and GetTextSize perform the check.
    if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
  }

}

}
