namespace Engine.Graphics {
using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.ComponentModel;
using Engine.Math;
using Engine.Imaging;

 /// <summary>
 /// A scene light that illuminates all geometric primitives.
 /// </summary>
 public class Light : Projector {
  /// <summary>
  /// Points at the native Light. The base class keeps its own upcast pointer to the same object.
  /// </summary>
  private HandleRef swigCPtr;

  /// <summary>
  /// The base receives the pointer converted by Light_SWIGUpcast, which may differ from cPtr. This
  /// class therefore keeps its own handle for Light calls.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  internal Light(IntPtr cPtr, bool cMemoryOwn) : base(Intermediary.Light_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  [EditorBrowsable(EditorBrowsableState.Never)]
  internal new static HandleRef GetCPtr(Light obj) {
    // A null light maps to a zero handle, which native calls receive as a null pointer.
    return ReferenceEquals(obj, null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Deletes the native light only when this proxy owns it, then zeroes
  /// the handle so a second call, or the finalizer, does nothing.
  /// </summary>
  protected override void Dispose(bool disposing) {
    if(swigCPtr.Handle != IntPtr.Zero) {
      if(swigCMemOwn) {
        Delete();
        // Cleared so the inherited ownership flag no longer reports ownership when the base runs.
        swigCMemOwn = false;
      }
      // Reset even when nothing was deleted, so every later native call on this proxy passes a
      // null pointer.
      swigCPtr = new HandleRef(null, IntPtr.Zero);
    }
    base.Dispose(false);
  }

  /// <summary>
  /// Two proxies are equal when they wrap the same native address, so the separate instances
  /// GetProxy can create for one light compare equal. GetHashCode uses the same address to stay
  /// consistent with this.
  /// </summary>
  public static bool operator ==(Light lhs, Light rhs) {
    if(ReferenceEquals(lhs, rhs)) {
      return true;
    }
    if(ReferenceEquals(lhs, null) || ReferenceEquals(rhs, null)) {
      return false;
    }
    return lhs.swigCPtr.Handle == rhs.swigCPtr.Handle;
  }

  public static bool operator !=(Light lhs, Light rhs) {
    return !(lhs == rhs);
  }

  public override bool Equals(object other) {
    // A non-Light argument becomes null and so compares unequal.
    return this == other as Light;
  }

  public override int GetHashCode() {
    return swigCPtr.Handle.GetHashCode();
  }

  /// <summary>
  /// Non-owning proxies keyed by native address, created lazily on the first lookup. The field is
  /// static, so one cache serves every light.
  /// </summary>
  private static Dictionary<IntPtr, Light> proxies;

  [EditorBrowsable(EditorBrowsableState.Never)]
  internal static Light GetProxy(IntPtr cPtr, bool cMemoryOwn) {
    if(cPtr == IntPtr.Zero) {
      // A zero pointer has no proxy and comes back as null rather than being cached.
      return null;
    }
    // Owning pointers always get a fresh proxy and are never cached. Exactly one proxy then holds
    // the right to delete the native light, and the cache holds only borrowed views.
    if(cMemoryOwn) {
      return new Light(cPtr, true);
    }
    if(proxies == null) {
      proxies = new Dictionary<IntPtr, Light>();
    }
    Light result;
    if(!proxies.TryGetValue(cPtr, out result)) {
      result = new Light(cPtr, false);
      // At 1024 entries the whole cache is dropped rather than one entry being evicted. Proxies
      // handed out earlier stay usable, but the next lookup for the same pointer builds a new
      // instance, so lights must be compared with == or Equals, not by reference.
      if(proxies.Count >= 1024) {
        proxies.Clear();
      }
      proxies.Add(cPtr, result);
    }
    return result;
  }

  [EditorBrowsable(EditorBrowsableState.Never)]
  internal override void InvalidateProxy(IntPtr cPtr) {
    if(cPtr != IntPtr.Zero) {
      if(proxies != null) {
        proxies.Remove(cPtr);
      }
    }
  }

  /// <summary>
  /// Runs with disposing false, so the native light is deleted only if this proxy still owns it.
  /// </summary>
  ~Light() {
    Dispose(false);
  }

  internal override void Delete() {
    Intermediary.delete_Light(swigCPtr);
  }

  [EditorBrowsable(EditorBrowsableState.Never)]
  internal static HandleRef GetCPtrAndDisownCMemory(Light obj) {
    if(ReferenceEquals(obj, null)) {
      return new HandleRef(null, IntPtr.Zero);
    }
    if(!obj.swigCMemOwn) {
      return obj.swigCPtr;
    }
    if(obj.HasOwner) {
      return obj.swigCPtr;
    }
    obj.DisownCMemory();
    return obj.swigCPtr;
  }

  [EditorBrowsable(EditorBrowsableState.Never)]
  internal static HandleRef GetCPtrAndOwnCMemory(Light obj, Aggregate owner) {
    if(ReferenceEquals(obj, null)) {
      return new HandleRef(null, IntPtr.Zero);
    }
    if(obj.swigCMemOwn) {
      return obj.swigCPtr;
    }
    if(Intermediary.Light_GetOwner(obj.swigCPtr) != Aggregate.GetCPtr(owner).Handle) {
      return obj.swigCPtr;
    }
    obj.OwnCMemory();
    return obj.swigCPtr;
  }

  /// <summary>
  /// Reading Project.Configuration forces its type initializer to run before any Light is created
  /// or any static member is used. The value itself is discarded.
  /// </summary>
  static Light() {
    global::System.Object dummy = Engine.Framework.Project.Configuration;
  }

 public Light(string name) : this(Intermediary.new_Light__SWIG_0(name), true) {
  }

 public Light() : this(Intermediary.new_Light__SWIG_1(), true) {
  }

 public Light(string name, LightType type) : this(Intermediary.new_Light__SWIG_2(name, (int)type), true) {
  }

 public override SpatialObject Clone() {
    IntPtr cPtr = Intermediary.Light_Clone(swigCPtr);
    // The clone is a new native object, so its proxy owns it and the caller must dispose it. A
    // null native result gives null.
    Light ret = (cPtr == IntPtr.Zero) ? null : GetProxy(cPtr, true);
    return ret;
  }

  /// <summary>
  /// Gets the aggregate that owns the light.
  /// </summary>
  [Browsable(false)]
 public Aggregate Owner {
    get {
      return GetOwner();
    }
  }

 private Aggregate GetOwner() {
    IntPtr cPtr = Intermediary.Light_GetOwner(swigCPtr);
    Aggregate ret = null;
    if(cPtr != IntPtr.Zero) {
      // Type id 1 maps to Aggregate and 2 to Scene. Any other id yields null even though a native
      // owner exists. The proxies are non-owning, so disposing them leaves the owner alive.
      switch(TypeId.GetAggregateTypeId(cPtr)) {
      case 1:
        ret = Aggregate.GetProxy(cPtr, false);
        break;
      case 2:
        ret = Scene.GetProxy(cPtr, false);
        break;
      default:
        break;
      }
    }
    return ret;
  }

  /// <summary>
  /// Gets whether the light is a directional light.
  ///		A directional light has no position.
  /// </summary>
  [Browsable(false)]
 public bool IsDirectional {
    get {
      return IsDirectional_();
    }
  }

 private bool IsDirectional_() {
    bool ret = Intermediary.Light_IsDirectional_(swigCPtr);
    return ret;
  }

  /// <summary>
  /// Gets whether the light is a point light.
  /// 	A point light has a position in space that is used to attenuate
  /// 	the intensity over a distance. A point light shines equally in
  /// 	all directions.
  /// </summary>
  [Browsable(false)]
 public bool IsPoint {
    get {
      return IsPoint_();
    }
  }

 private bool IsPoint_() {
    bool ret = Intermediary.Light_IsPoint_(swigCPtr);
    return ret;
  }

  /// <summary>
  /// Gets whether the light is a spot light.
  /// 	A spot light has a position in space and is oriented in a particular
  /// 	direction that is used to transform light vectors.
  /// 	A spot light shines down a cone from the position to a maximum distance.
  /// 	A limit to the lights falloff can be specified using the attenutation factor.
  /// </summary>
  [Browsable(false)]
 public bool IsSpotlight {
    get {
      return IsSpotlight_();
    }
  }

 private bool IsSpotlight_() {
    bool ret = Intermediary.Light_IsSpotlight_(swigCPtr);
    return ret;
  }

  /// <summary>
  /// Gets or sets the type of light this instance represents.
  /// </summary>
 public LightType LightType {
    get {
      return GetLightType();
    }
    set {
      SetLightType(value);
    }
  }

 private LightType GetLightType() {
    // The native int is cast without a check, so a value outside LightType comes through as an
    // undefined enum member.
    LightType ret = (LightType)Intermediary.Light_GetLightType(swigCPtr);
    return ret;
  }

 private void SetLightType(LightType type) {
    Intermediary.Light_SetLightType(swigCPtr, (int)type);
  }

  /// <summary>
  /// Gets or sets whether the light affects diffuse lighting.
  /// </summary>
  [Editor("Gde.Editors.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11",
  	"System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
 public bool AffectDiffuse {
    // The editor is named by an assembly-qualified string. Its assembly is resolved only when a
    // design-time host asks for it, and is not a build reference.
    get {
      return GetAffectDiffuse();
    }
    set {
      SetAffectDiffuse(value);
    }
  }

 private bool GetAffectDiffuse() {
    bool ret = Intermediary.Light_GetAffectDiffuse(swigCPtr);
    return ret;
  }

 private void SetAffectDiffuse(bool affect) {
    Intermediary.Light_SetAffectDiffuse(swigCPtr, affect);
  }

  /// <summary>
  /// Gets or sets whether the light affects specular lighting.
  /// </summary>
  [Editor("Gde.Editors.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11",
  	"System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
 public bool AffectSpecular {
    get {
      return GetAffectSpecular();
    }
    set {
      SetAffectSpecular(value);
    }
  }

 private bool GetAffectSpecular() {
    bool ret = Intermediary.Light_GetAffectSpecular(swigCPtr);
    return ret;
  }

 private void SetAffectSpecular(bool affect) {
    Intermediary.Light_SetAffectSpecular(swigCPtr, affect);
  }

  /// <summary>
  /// Emitted color of the light.
  /// </summary>
 public Color3 Color {
    get {
      return GetColor();
    }
    set {
      SetColor(value);
    }
  }

 private Color3 GetColor() {
    Color3 ret = Intermediary.Light_GetColor(swigCPtr);
    return ret;
  }

 private void SetColor(Color3 color) {
    Intermediary.Light_SetColor(swigCPtr, ref color);
  }

  /// <summary>
  /// Gets or sets a value that represents the relative intensity of the light.
  /// 	Value must be between 0 and 1.
  /// </summary>
  [Editor("Gde.Editors.NumberEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11",
  	"System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
  [TypeConverter(typeof(PercentageConverter))]
  [Percentage]
 public float Intensity {
    get {
      return GetIntensity();
    }
    // Not range checked here. The 0 to 1 rule and the percentage display are editor hints only,
    // and any float reaches the native light.
    set {
      SetIntensity(value);
    }
  }

 private float GetIntensity() {
    float ret = Intermediary.Light_GetIntensity(swigCPtr);
    return ret;
  }

 private void SetIntensity(float intensity) {
    Intermediary.Light_SetIntensity(swigCPtr, intensity);
  }

  /// <summary>
  /// Gets the complete value of the light color after taking into
  /// 	account the alpha weighted intensity value.
  /// </summary>
  [Browsable(false)]
 public Color3 CompleteColor {
    get {
      return GetCompleteColor();
    }
  }

 private Color3 GetCompleteColor() {
    Color3 ret = Intermediary.Light_GetCompleteColor(swigCPtr);
    return ret;
  }

  /// <summary>
  /// Gets the complete diffuse value of the light color after taking into
  /// 	account the alpha weighted diffuse intensity value.
  /// </summary>
  [Browsable(false)]
 public Color3 DiffuseColor {
    get {
      return GetDiffuseColor();
    }
  }

 private Color3 GetDiffuseColor() {
    Color3 ret = Intermediary.Light_GetDiffuseColor(swigCPtr);
    return ret;
  }

  /// <summary>
  /// Gets the complete specular value of the light color after taking into
  /// 	account the alpha weighted specular intensity value.
  /// </summary>
  [Browsable(false)]
 public Color3 SpecularColor {
    get {
      return GetSpecularColor();
    }
  }

 private Color3 GetSpecularColor() {
    Color3 ret = Intermediary.Light_GetSpecularColor(swigCPtr);
    return ret;
  }

  /// <summary>
  /// Gets or sets the constant component of the attenuation factor.
  /// </summary>
  [RefreshProperties(RefreshProperties.All)]
 public float ConstantAttenuation {
    get {
      return GetConstantAttenuation();
    }
    // RefreshProperties.All makes the property grid re-read every property after a change.
    // Changing one attenuation component can alter derived values such as AttenuationDistance.
    set {
      SetConstantAttenuation(value);
    }
  }

 private float GetConstantAttenuation() {
    float ret = Intermediary.Light_GetConstantAttenuation(swigCPtr);
    return ret;
  }

 private void SetConstantAttenuation(float attenuation) {
    Intermediary.Light_SetConstantAttenuation(swigCPtr, attenuation);
  }

  /// <summary>
  /// Gets or sets the linear component of the attenuation factor.
  /// </summary>
  [RefreshProperties(RefreshProperties.All)]
 public float LinearAttenuation {
    get {
      return GetLinearAttenuation();
    }
    set {
      SetLinearAttenuation(value);
    }
  }

 private float GetLinearAttenuation() {
    float ret = Intermediary.Light_GetLinearAttenuation(swigCPtr);
    return ret;
  }

 private void SetLinearAttenuation(float attenuation) {
    Intermediary.Light_SetLinearAttenuation(swigCPtr, attenuation);
  }

  /// <summary>
  /// Gets or sets the quadratic component of the attenuation factor.
  /// </summary>
  [RefreshProperties(RefreshProperties.All)]
 public float QuadraticAttenuation {
    get {
      return GetQuadraticAttenuation();
    }
    set {
      SetQuadraticAttenuation(value);
    }
  }

 private float GetQuadraticAttenuation() {
    float ret = Intermediary.Light_GetQuadraticAttenuation(swigCPtr);
    return ret;
  }

 private void SetQuadraticAttenuation(float attenuation) {
    Intermediary.Light_SetQuadraticAttenuation(swigCPtr, attenuation);
  }

  /// <summary>
  /// Gets the computed attenuation factor for a particular point in space.
  /// 	For a finite light the point source is the light position.
  /// 	For an infinite light the point source is the origin.
  /// 	The point specified is used as the observer location.
  /// </summary>
 public float GetAttenuationFactor(Vector3 point) {
    // The caller's variable never changes, since ref applies only to this method's own parameter.
    float ret = Intermediary.Light_GetAttenuationFactor(swigCPtr, ref point);
    return ret;
  }

  /// <summary>
  /// Gets the distance at which the smallest intensity color value is
  /// 	attenuated by the light using the framework default minimum threshold.
  /// </summary>
 public float AttenuationDistance {
    get {
      return GetAttenuationDistance();
    }
  }

  /// <summary>
  /// Computes the distance at which the smallest intensity color value will
  /// 	be attenuated by light using the framework default minimum threshold.
  /// 
  /// 	We determine the distance at which:
  /// 
  /// 		color * attenuation <= threshold
  /// 
  /// 		where:
  /// 
  /// 			attenuation = 1/(C+L*d+Q*d^2)
  /// 
  /// 		Then:
  /// 
  /// 			color/(C+L*d+Q*d^2) <= threshold
  /// 
  /// 		This leads to the quadratic equation:
  /// 
  /// 			(threshold*Q)*d^2 + (threshold*L)*d + threshold*C-1 >= 0
  /// 
  /// 		Substituting I = color/threshold:
  /// 
  /// 			(Q/I)*d^2 + (L/I)*d + C/I-1 >= 0
  /// </summary>
 public float GetAttenuationDistance() {
    // Worked example of the formula above with C = 1, L = 0, Q = 1 and I = 100: 0.01*d^2 + 0.01 -
    // 1 >= 0 gives d^2 >= 99, so d is about 9.95.
    float ret = Intermediary.Light_GetAttenuationDistance__SWIG_0(swigCPtr);
    return ret;
  }

  /// <summary>
  /// Computes the distance at which the smallest intensity color value will
  /// 	be attenuated by light using the supplied intensity factor.
  /// </summary>
 public float GetAttenuationDistance(float factor) {
    float ret = Intermediary.Light_GetAttenuationDistance__SWIG_1(swigCPtr, factor);
    return ret;
  }

  /// <summary>
  /// Gets the type of attenuation classification being used.
  /// </summary>
 public AttenuationType AttenuationType {
    get {
      return GetAttenuationType();
    }
  }

 private AttenuationType GetAttenuationType() {
    AttenuationType ret = (AttenuationType)Intermediary.Light_GetAttenuationType(swigCPtr);
    return ret;
  }

  /// <summary>
  /// Configures the attenuation properties so that color values follow the equation:
  /// 
  /// 	C * d.LengthSquared = 1 for all d
  /// </summary>
 public void SetInverseDistanceAttenuation(float distance) {
    Intermediary.Light_SetInverseDistanceAttenuation__SWIG_0(swigCPtr, distance);
  }

  /// <summary>
  /// Configures the attenuation properties so that color values follow the equation:
  /// 
  /// 	constant * d.LengthSquared = 1 for all d
  /// </summary>
 public void SetInverseDistanceAttenuation(float distance, float constant) {
    Intermediary.Light_SetInverseDistanceAttenuation__SWIG_1(swigCPtr, distance, constant);
  }

  /// <summary>
  /// Configures the attenuation properties so that color values follow the equation:
  /// 
  /// 	C * d.LengthSquared^2 = 1 for all d
  /// </summary>
 public void SetInverseDistanceSquaredAttenuation(float distance) {
    Intermediary.Light_SetInverseDistanceSquaredAttenuation__SWIG_0(swigCPtr, distance);
  }

  /// <summary>
  /// Configures the attenuation properties so that color values follow the equation:
  /// 
  /// 	constant * d.LengthSquared^2 = 1 for all d
  /// </summary>
 public void SetInverseDistanceSquaredAttenuation(float distance, float constant) {
    Intermediary.Light_SetInverseDistanceSquaredAttenuation__SWIG_1(swigCPtr, distance, constant);
  }

  /// <summary>
  /// Configures the attenuation properties so that color values follow the equation:
  /// 
  /// 	(constant + linearFactor * d.Length + quadraticFactor * d.LengthSquared)^-1 = 1 for all d
  /// 
  /// 	The distance parameter indicates at which distance the minimum threshold of abscribable
  /// 	color intensity is reached.
  /// 
  /// 		intensityThreshold = (constant + L * distance + Q * distance^2)^-1
  /// 
  /// 	and
  /// 
  /// 		constant + L * distance + Q * distance^2 = intensity^-1
  /// 
  /// 	Then the constant is chosen such that:
  /// 
  /// 		constant <= 1/intensity / 6
  /// 
  /// 	Using Newton's Method for second order equations we determine the roots of:
  /// 
  /// 		Q * d^2 + L * d - (1/intensity - constant) = 0
  /// </summary>
 public void SetWeightedAttenuation(
  	float distance, float constant,
  	float linearFactor, float quadraticFactor) {
    Intermediary.Light_SetWeightedAttenuation(swigCPtr, distance, constant, linearFactor, quadraticFactor);
  }

  /// <summary>
  /// Configures the attenuation properties using the given method.
  /// 
  /// 	In LD configurations, it computes the distance at which the given intensity
  /// 	color is ignored by the light calculations.
  /// </summary>
 public void SetAttenuation(AttenuationType attenuationType) {
    Intermediary.Light_SetAttenuation__SWIG_0(swigCPtr, (int)attenuationType);
  }

  /// <summary>
  /// Configures the attenuation properties using the given method.
  /// 
  /// 	In LD configurations, it computes the distance at which the given intensity
  /// 	color is ignored by the light calculations.
  /// </summary>
 public void SetAttenuation(AttenuationType attenuationType, float distance) {
    Intermediary.Light_SetAttenuation__SWIG_1(swigCPtr, (int)attenuationType, distance);
  }

  /// <summary>
  /// Configures the attenuation properties, determining factor values so that the given
  /// 	intensity constant is met at the specified distance.
  /// 
  /// 	In LD configurations, it computes the distance at which the given intensity constant
  /// 	is ignored by the light calculations.
  /// </summary>
 public void SetAttenuation(
  	AttenuationType attenuationType,
  	float distance, float constant) {
    Intermediary.Light_SetAttenuation__SWIG_2(swigCPtr, (int)attenuationType, distance, constant);
  }

  /// <summary>
  /// Configures the attenuation properties using the given method and parameters.
  /// 
  /// 	In LD configurations, the constant is interpreted as the greatest intensity color and
  /// 	the distance is ignored.
  /// </summary>
 public void SetAttenuation(
  	AttenuationType attenuationType,
  	float distance, float constant,
  	float linearFactor, float quadraticFactor) {
    Intermediary.Light_SetAttenuation__SWIG_3(swigCPtr, (int)attenuationType, distance, constant, linearFactor, quadraticFactor);
  }

  /// <summary>
  /// Gets or sets the distance at which the light is cutoff from use in scene lighting.
  /// </summary>
 public float CutoffDistance {
    get {
      return GetCutoffDistance();
    }
    set {
      SetCutoffDistance(value);
    }
  }

 private float GetCutoffDistance() {
    float ret = Intermediary.Light_GetCutoffDistance(swigCPtr);
    return ret;
  }

 private void SetCutoffDistance(float distance) {
    Intermediary.Light_SetCutoffDistance(swigCPtr, distance);
  }

  /// <summary>
  /// Gets or sets the minimum intensity cutoff. Intensity values of the light less than this
  /// 	will be clamped to black.
  /// </summary>
  [Editor("Gde.Editors.NumberEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11",
  	"System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
  [TypeConverter(typeof(PercentageConverter))]
  [Percentage]
 public static float CutoffIntensity {
    // Static and global: setting it changes the cutoff for every light, not just this instance.
    get {
      return GetCutoffIntensity();
    }
    set {
      SetCutoffIntensity(value);
    }
  }

 private static float GetCutoffIntensity() {
    float ret = Intermediary.Light_GetCutoffIntensity();
    return ret;
  }

 private static void SetCutoffIntensity(float intensity) {
    Intermediary.Light_SetCutoffIntensity(intensity);
  }

  /// <summary>
  /// Gets the transformed cone representing a spotlight (read only).
  /// </summary>
  [Browsable(false)]
 public OpenCone Cone {
    get {
      return GetCone();
    }
  }

 private OpenCone GetCone() {
    OpenCone ret = Intermediary.Light_GetCone(swigCPtr);
    return ret;
  }

  /// <summary>
  /// Gets or sets the angle of the spotlight primary cone.
  /// 	The primary cone bounds the falloff of the light.
  /// </summary>
  [Editor("Gde.Editors.NumberEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11",
  	"System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
  [TypeConverter(typeof(DegreeConverter))]
  [StraightAngle]
 public float ConeAngle {
    get {
      return GetConeAngle();
    }
    set {
      SetConeAngle(value);
    }
  }

 private float GetConeAngle() {
    float ret = Intermediary.Light_GetConeAngle(swigCPtr);
    return ret;
  }

 private void SetConeAngle(float angle) {
    Intermediary.Light_SetConeAngle(swigCPtr, angle);
  }

  /// <summary>
  /// Gets or sets the angle of the hotspot of a spotlight. The hotspot is
  /// 	the inner cone where no attenuation occurs.
  /// </summary>
  [Editor("Gde.Editors.NumberEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11",
  	"System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
  [TypeConverter(typeof(DegreeConverter))]
  [StraightAngle]
 public float Hotspot {
    get {
      return GetHotspot();
    }
    set {
      SetHotspot(value);
    }
  }

 private float GetHotspot() {
    float ret = Intermediary.Light_GetHotspot(swigCPtr);
    return ret;
  }

 private void SetHotspot(float angle) {
    Intermediary.Light_SetHotspot(swigCPtr, angle);
  }

  /// <summary>
  /// Gets or sets the drop off angle of the spotlight from the hotspot to the cone perimeter.
  /// </summary>
  [Editor("Gde.Editors.NumberEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11",
  	"System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
  [ValueRange(0.0f, 128.0f)]
 public float SpotDropoff {
    get {
      // ValueRange limits editor input to 0..128. The setter itself passes any value through.
      return GetSpotDropoff();
    }
    set {
      SetSpotDropoff(value);
    }
  }

 private float GetSpotDropoff() {
    float ret = Intermediary.Light_GetSpotDropoff(swigCPtr);
    return ret;
  }

 private void SetSpotDropoff(float dropoff) {
    Intermediary.Light_SetSpotDropoff(swigCPtr, dropoff);
  }

  /// <summary>
  /// Gets the current projector map of the light or
  /// 	sets a new map onto the light.
  /// </summary>
 public Map ProjectorMap {
    get {
      return GetProjectorMap();
    }
    set {
      // Rejects a map that another object already owns, because the setter below takes ownership
      // of it. Reassigning the map the light already holds is let through. Null passes the check
      // and is sent as a zero handle.
      if(value != null && value.HasOwner && value != GetProjectorMap()) {
        throw new System.InvalidOperationException();
      }
      // After this call the native light owns the map, and the managed Map no longer deletes it on
      // dispose.
      SetProjectorMap(value);
    }
  }

 private Map GetProjectorMap() {
    IntPtr cPtr = Intermediary.Light_GetProjectorMap(swigCPtr);
    Map ret = null;
    if(cPtr != IntPtr.Zero) {
      // Type ids 1 to 3 map to Map, RenderBuffer and RenderTargetMap. Any other id yields null
      // even though a map is set. The proxies are non-owning.
      switch(TypeId.GetMapTypeId(cPtr)) {
      case 1:
        ret = Map.GetProxy(cPtr, false);
        break;
      case 2:
        ret = RenderBuffer.GetProxy(cPtr, false);
        break;
      case 3:
        ret = RenderTargetMap.GetProxy(cPtr, false);
        break;
      default:
        break;
      }
    }
    return ret;
  }

 private void SetProjectorMap(Map DISOWN) {
    Intermediary.Light_SetProjectorMap__SWIG_0(swigCPtr, Map.GetCPtrAndDisownCMemory(DISOWN));
  }

 private void SetProjectorMap(string name) {
    Intermediary.Light_SetProjectorMap__SWIG_1(swigCPtr, name);
  }

  /// <summary>
  /// Gets or sets whether the light should produce shadows using the supplied shadow map.
  /// </summary>
  [Editor("Gde.Editors.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11",
  	"System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
 public bool ProduceShadows {
    get {
      return GetProduceShadows();
    }
    set {
      SetProduceShadows(value);
    }
  }

 private bool GetProduceShadows() {
    bool ret = Intermediary.Light_GetProduceShadows(swigCPtr);
    return ret;
  }

 private void SetProduceShadows(bool shadows) {
    Intermediary.Light_SetProduceShadows(swigCPtr, shadows);
  }

  /// <summary>
  /// Gets the current shadow map of the light or
  /// 	sets a new map onto the light.
  /// </summary>
 public Map ShadowMap {
    get {
      return GetShadowMap();
    }
    set {
      // Same ownership rule as ProjectorMap. A map owned elsewhere throws
      // InvalidOperationException, while the current map or null is accepted.
      if(value != null && value.HasOwner && value != GetShadowMap()) {
        throw new System.InvalidOperationException();
      }
      SetShadowMap(value);
    }
  }

 private Map GetShadowMap() {
    IntPtr cPtr = Intermediary.Light_GetShadowMap(swigCPtr);
    Map ret = null;
    if(cPtr != IntPtr.Zero) {
      // Same type-id mapping as GetProjectorMap.
      switch(TypeId.GetMapTypeId(cPtr)) {
      case 1:
        ret = Map.GetProxy(cPtr, false);
        break;
      case 2:
        ret = RenderBuffer.GetProxy(cPtr, false);
        break;
      case 3:
        ret = RenderTargetMap.GetProxy(cPtr, false);
        break;
      default:
        break;
      }
    }
    return ret;
  }

 private void SetShadowMap(Map DISOWN) {
    Intermediary.Light_SetShadowMap__SWIG_0(swigCPtr, Map.GetCPtrAndDisownCMemory(DISOWN));
  }

 private void SetShadowMap(string name) {
    Intermediary.Light_SetShadowMap__SWIG_1(swigCPtr, name);
  }

  /// <summary>
  /// Gets or sets the color of the shadows cast by this light.
  /// </summary>
 public Color3 ShadowColor {
    get {
      return GetShadowColor();
    }
    set {
      SetShadowColor(value);
    }
  }

 private Color3 GetShadowColor() {
    Color3 ret = Intermediary.Light_GetShadowColor(swigCPtr);
    return ret;
  }

 private void SetShadowColor(Color3 color) {
    Intermediary.Light_SetShadowColor(swigCPtr, ref color);
  }

  /// <summary>
  /// Gets or sets the intensity of the shadows cast by this light.
  /// </summary>
  [Editor("Gde.Editors.NumberEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11",
  	"System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
  [TypeConverter(typeof(PercentageConverter))]
  [Percentage]
 public float ShadowIntensity {
    get {
      return GetShadowIntensity();
    }
    set {
      SetShadowIntensity(value);
    }
  }

 private float GetShadowIntensity() {
    float ret = Intermediary.Light_GetShadowIntensity(swigCPtr);
    return ret;
  }

 private void SetShadowIntensity(float intensity) {
    Intermediary.Light_SetShadowIntensity(swigCPtr, intensity);
  }

  /// <summary>
  /// Gets or sets the radius for filtering the shadow map. Zero indicates no
  /// 	filtering is needed.
  /// </summary>
 public float ShadowFilterRadius {
    get {
      return GetShadowFilterRadius();
    }
    set {
      SetShadowFilterRadius(value);
    }
  }

 private float GetShadowFilterRadius() {
    float ret = Intermediary.Light_GetShadowFilterRadius(swigCPtr);
    return ret;
  }

 private void SetShadowFilterRadius(float radius) {
    Intermediary.Light_SetShadowFilterRadius(swigCPtr, radius);
  }

  /// <summary>
  /// Gets or sets the width of the projector shadow. A value of zero specifies no shadow.
  /// </summary>
 public float ShadowWidth {
    get {
      return GetShadowWidth();
    }
    set {
      SetShadowWidth(value);
    }
  }

 private float GetShadowWidth() {
    float ret = Intermediary.Light_GetShadowWidth(swigCPtr);
    return ret;
  }

 private void SetShadowWidth(float width) {
    Intermediary.Light_SetShadowWidth(swigCPtr, width);
  }

  /// <summary>
  /// Gets or sets the height of the projector shadow. A value of zero specifies no shadow.
  /// </summary>
 public float ShadowHeight {
    get {
      return GetShadowHeight();
    }
    set {
      SetShadowHeight(value);
    }
  }

 private float GetShadowHeight() {
    float ret = Intermediary.Light_GetShadowHeight(swigCPtr);
    return ret;
  }

 private void SetShadowHeight(float height) {
    Intermediary.Light_SetShadowHeight(swigCPtr, height);
  }

  /// <summary>
  /// Gets or sets the minimum depth of bounded objects when producing shadows.
  /// </summary>
 public float MinShadowDepth {
    get {
      return GetMinShadowDepth();
    }
    set {
      SetMinShadowDepth(value);
    }
  }

 private float GetMinShadowDepth() {
    float ret = Intermediary.Light_GetMinShadowDepth(swigCPtr);
    return ret;
  }

 private void SetMinShadowDepth(float depth) {
    Intermediary.Light_SetMinShadowDepth(swigCPtr, depth);
  }

  /// <summary>
  /// Gets or sets the maximum depth of bounded objects when producing shadows.
  /// </summary>
 public float MaxShadowDepth {
    get {
      return GetMaxShadowDepth();
    }
    set {
      SetMaxShadowDepth(value);
    }
  }

 private float GetMaxShadowDepth() {
    float ret = Intermediary.Light_GetMaxShadowDepth(swigCPtr);
    return ret;
  }

 private void SetMaxShadowDepth(float depth) {
    Intermediary.Light_SetMaxShadowDepth(swigCPtr, depth);
  }

 public void SetShadowDepth(float depthMin, float depthMax) {
    // Sets both bounds in one native call. When the new range does not overlap the old one, no
    // intermediate pair with min above max is ever set, as it would be with two separate setter
    // calls.
    Intermediary.Light_SetShadowDepth(swigCPtr, depthMin, depthMax);
  }

  /// <summary>
  /// Gets or sets the render mask to apply when generating only shadow data.
  /// 	This mask is and'd with spatial node object flags before updating.
  /// </summary>
 public int ShadowRenderMask {
    // An int bit mask, so -1 sets all 32 bits.
    get {
      return GetShadowRenderMask();
    }
    set {
      SetShadowRenderMask(value);
    }
  }

 private int GetShadowRenderMask() {
    int ret = Intermediary.Light_GetShadowRenderMask(swigCPtr);
    return ret;
  }

 private void SetShadowRenderMask(int mask) {
    Intermediary.Light_SetShadowRenderMask(swigCPtr, mask);
  }

  /// <summary>
  /// Computes and returns the convex polyhedron constructed by the intersection
  /// 	of the shadow projector and the camera view frustum.
  /// </summary>
 public ConvexPolyhedron ComputeShadowRegion(ViewFrustum cameraFrustum) {
    IntPtr cPtr = Intermediary.Light_ComputeShadowRegion__SWIG_0(swigCPtr, ref cameraFrustum);
    // The returned polyhedron is a new native object owned by its proxy, so the caller must
    // dispose it. A null native result gives null.
    ConvexPolyhedron ret = (cPtr == IntPtr.Zero) ? null : ConvexPolyhedron.GetProxy(cPtr, true);
    return ret;
  }

  /// <summary>
  /// Computes the convex polyhedron constructed by the intersection
  /// 	of the shadow projector and the camera view frustum.
  /// </summary>
 public void ComputeShadowRegion(ViewFrustum cameraFrustum, ConvexPolyhedron polyhedron) {
    // Fills the caller's polyhedron in place without moving ownership. A null polyhedron is passed
    // as a zero handle.
    Intermediary.Light_ComputeShadowRegion__SWIG_1(swigCPtr, ref cameraFrustum, ConvexPolyhedron.GetCPtr(polyhedron));
  }

  /// <summary>
  /// Gets or sets the render mask to apply when generating only shadow data.
  /// 	This mask is compared against spatial node object flags before updating.
  /// </summary>
 public int RenderMask {
    get {
      return GetRenderMask();
    }
    set {
      SetRenderMask(value);
    }
  }

 private int GetRenderMask() {
    int ret = Intermediary.Light_GetRenderMask(swigCPtr);
    return ret;
  }

 private void SetRenderMask(int mask) {
    Intermediary.Light_SetRenderMask(swigCPtr, mask);
  }

  /// <summary>
  /// Gets or sets the layer mask to apply when generating only shadow data.
  /// 	This mask is and'd with spatial node object layer masks before updating.
  /// </summary>
 public int LayerMask {
    get {
      return GetLayerMask();
    }
    set {
      SetLayerMask(value);
    }
  }

 private int GetLayerMask() {
    int ret = Intermediary.Light_GetLayerMask(swigCPtr);
    return ret;
  }

 private void SetLayerMask(int mask) {
    Intermediary.Light_SetLayerMask(swigCPtr, mask);
  }
 }
}
