using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using Engine;
using Engine.Audio;
using Engine.FileSystem;
using Engine.Framework;
using Engine.Generics;
using Engine.Graphics;
using Engine.Imaging;
using Engine.Input;
using Engine.Math;
using Engine.ObjectSystem;
using ReefShot.ObjectSystem.ScreenEffects;

namespace ReefShot.ObjectSystem
{
[GameWorldComponent]
public class OnScreenDisplay : Engine.ObjectSystem.Component
	{
	#region Class Constructor
	static OnScreenDisplay()
		{
		textFontPath_ = "fonts\\CPMono_v07_Plain_0.otf";
		scoreFontPath_ = "fonts\\CPMono_v07_Plain_0.otf";
		pointerFontPath_ = "fonts\\CPMono_v07_Plain_0.otf";
		defocusShaderPath_ = "shaders\\DefocusViewfinder.cgfx";
		perkOpenSoundPath_ = "sounds\\perk_open.wav";
		perkCloseSoundPath_ = "sounds\\perk_close.wav";
		perkSelectSoundPath_ = "sounds\\perk_select.wav";
		perkScrollSoundPath_ = "sounds\\perk_scroll.wav";
		perkUnavailableSoundPath_ = "sounds\\perk_unavailable.wav";
		alertSoundPath_ = "sounds\\alert.wav";
		taskCompleteSoundPath_ = "sounds\\task_complete.wav";
		taskFailSoundPath_ = "sounds\\task_fail.wav";
		pointerArea_ = new Vector2(0.85f, 0.75f);
		poiNameColor_ = new Color4(1f, 1f, 1f, 1f);
		poiFrameShadow_ = new Vector2(5f, 5f);
		poiPointerTextColor_ = new Color4(0.99215686f, 0.69411767f, 0.08235294f, 1f);
		secretPointerTextColor_ = new Color4(0.4509804f, 0.90588236f, 0.11764706f, 1f);
		fishPointerTextColor_ = new Color4(0.4509804f, 0.90588236f, 0.11764706f, 1f);
		artifactPointerTextColor_ = new Color4(0.4509804f, 0.90588236f, 0.11764706f, 1f);
		waypointPointerTextColor_ = new Color4(0.99215686f, 0.69411767f, 0.08235294f, 1f);
		sideQuestPointerTextColor_ = new Color4(0.99215686f, 0.69411767f, 0.08235294f, 1f);
		finishPointerTextColor_ = new Color4(0.99215686f, 0.69411767f, 0.08235294f, 1f);
		pointerTextOffset_ = new Vector2(0f, -40f);
		distanceSymbolId_ = "distance_symbol";
		distanceUnitId_ = "distance_unit";
		photoCounterOffset_ = new Vector2(42f, 24f);
		photoCounterColor_ = new Color4(1f, 1f, 1f, 1f);
		scoreOffset_ = new Vector2(42f, 26f);
		scoreColor_ = new Color4(1f, 1f, 1f, 1f);
		photoOffset_ = new Vector2(4f, 2f);
		messageFrame_ = new Vector2(30f, 18f);
		messageColor_ = Color4.White;
		pieceTextOffset_ = new Vector2(40f, 20f);
		pieceTextColor_ = Color4.White;
		perkMenuItemShadow_ = new Vector2(7f, 7f);
		perkPriceColor_ = Color3.White;
		perkPriceOffset_ = new Vector2(40f, 42f);
		perkNameColor_ = Color3.White;
		perkNameOffset_ = new Vector2(40f, 22f);
		}
	#endregion

	#region Instance Constructor
	public OnScreenDisplay()
		{
		textFont_ = new RenderableFont(textFontPath_, textFontSize_);
		textFont_.CoordSystem = FontCoordSystem.Viewport;
		scoreFont_ = new RenderableFont(scoreFontPath_, scoreFontSize_);
		scoreFont_.CoordSystem = FontCoordSystem.Viewport;

		scoreFont_.ShadowBlurRadius = 8f;
		scoreFont_.ShadowColor = Color3.Black;
		scoreFont_.ShadowOpacity = 0.8f;
		scoreFont_.ShadowOffset = new Vector2(4f, 4f);
		scoreFont_.FontEffects = FontEffects.Shadowed;

		pointerFont_ = new RenderableFont(pointerFontPath_, pointerFontSize_);
		pointerFont_.CoordSystem = FontCoordSystem.Viewport;

		defocusShader_ = new Shader(defocusShaderPath_);

		// Falls back to "m" and a scale of 1 when the string table lacks the entries or the unit
		// does not parse.
		if(!Project.StringTable.TryGetValue(distanceSymbolId_, out distanceSymbolText_))
			distanceSymbolText_ = "m";
		string distanceUnitString;
		// Parsed with the invariant culture so the decimal separator does not depend on the
		// locale.
		if(!Project.StringTable.TryGetValue(distanceUnitId_, out distanceUnitString) ||
			!float.TryParse(distanceUnitString, NumberStyles.Float | NumberStyles.AllowThousands,
			CultureInfo.InvariantCulture, out distanceUnit_))
			{
			distanceUnit_ = 1f;
			} // if

		alertVoice_ = new Voice(alertSoundPath_);
		// Looping, so it keeps sounding until UpdateCylinderPressure stops it.
		alertVoice_.Looping = true;
		} // OnScreenDisplay
	#endregion

	#region Instance Destructor
	protected override void Dispose(bool disposing)
		{
		if(disposing)
			{
			// Alert voice
			if(alertVoice_ != null)
				{
				// Detaches the voice from its audio environment before disposing it.
				if(alertVoice_.HasOwner)
					alertVoice_.Owner.Voices.Remove(alertVoice_);
				alertVoice_.Dispose();
				alertVoice_ = null;
				} // if

			// Perk menu
			if(perkMenuGeometry_ != null)
				{
				perkMenuGeometry_.Dispose();
				perkMenuGeometry_ = null;
				} // if

			// Viewfinder
			if(viewfinderGeometry_ != null)
				{
				viewfinderGeometry_.Dispose();
				viewfinderGeometry_ = null;
				} // if

			// Task
			if(taskGeometry_ != null)
				{
				taskGeometry_.Dispose();
				taskGeometry_ = null;
				} // if

			// Messenger
			if(messengerGeometry_ != null)
				{
				messengerGeometry_.Dispose();
				messengerGeometry_ = null;
				} // if

			// On-screen display
			if(osdGeometry_ != null)
				{
				osdGeometry_.Dispose();
				osdGeometry_ = null;
				} // if

			// Material
			if(material_ != null)
				{
				material_.Dispose();
				material_ = null;
				} // if

			if(defocusShader_ != null)
				{
				defocusShader_.Dispose();
				defocusShader_ = null;
				} // if

			// Pointer font
			if(pointerFont_ != null)
				{
				pointerFont_.Dispose();
				pointerFont_ = null;
				} // if

			// Score font
			if(scoreFont_ != null)
				{
				scoreFont_.Dispose();
				scoreFont_ = null;
				} // if

			// Text font
			if(textFont_ != null)
				{
				textFont_.Dispose();
				textFont_ = null;
				} // if
			} // if

		base.Dispose(disposing);
		} // Dispose
	#endregion

	#region Public Properties
	[Category("Display")]
	[Editor("Gde.Controls.PathEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11",
		"System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
	[ImagePathAttribute]
	[DisplayName("Image")]
	public string ImagePath
		{
		get
			{
			return imagePath_;
			} // get
		set
			{
			// Update
			if(imagePath_ != value)
				{
				// Store
				imagePath_ = value;

				// Load
				Load();
				} // if
			} // set
		} // ImagePath

	[Category("Display")]
	[DisplayName("LevelLimitsMessage")]
	[Editor("Gde.Controls.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11",
		"System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
	public bool LevelLimitsMessageEnabled
		{
		get
			{
			return levelLimitsMessageEnabled_;
			} // get
		set
			{
			// Update
			levelLimitsMessageEnabled_ = value;
			} // set
		} // LevelLimitsMessageEnabled

	// ----

	[Browsable(false)]
	[NonSerializable]
	public string CurrentPoiNameId
		{
		get
			{
			// Check preconditions
			LevelManager levelManager 	= Siblings != null ?
				Siblings.TryGetItemOfType<LevelManager>() : null;
			// The ID is the world name plus the PoI name, used as a string table key.
			if(levelManager == null || string.IsNullOrEmpty(levelManager.CurrentPoiName))
				return null;

			// Return resulting name ID
			return GameWorld.Name + '_' + levelManager.CurrentPoiName;
			} // get
		} // CurrentPoiNameId

	[Browsable(false)]
	[NonSerializable]
	public string CurrentSecretNameId
		{
		get
			{
			// Check preconditions
			LevelManager levelManager 	= Siblings != null ?
				Siblings.TryGetItemOfType<LevelManager>() : null;
			if(levelManager == null || string.IsNullOrEmpty(levelManager.CurrentSecretName))
				return null;

			// Return resulting name ID
			return GameWorld.Name + '_' + levelManager.CurrentSecretName;
			} // get
		} // CurrentSecretNameId

	[Browsable(false)]
	[NonSerializable]
	public GameObject PoiMarkerObject
		{
		get
			{
			// Return resulting game object
			LevelManager levelManager 	= Siblings != null ?
				Siblings.TryGetItemOfType<LevelManager>() : null;
			if(levelManager != null)
				{
				// Outside a PoI, point to the next one. Inside it, point back only when the player
				// is out of range.
				if(!levelManager.InPoi)
					return levelManager.NextPoiObject;

				PlayerControl playerControl = GameWorld.GameObjects.FindComponentByType<PlayerControl>();
				if(playerControl != null && !playerControl.IsInCurrentPoiRange())
					return levelManager.CurrentPoiObject;
				} // if
			return null;
			} // get
		} // PoiMarkerObject

	[Browsable(false)]
	[NonSerializable]
	public GameObject SecretMarkerObject
		{
		get
			{
			// Return resulting property
			return secretMarker_;
			} // get
		set
			{
			// Update property
			secretMarker_ = value;
			} // set
		} // SecretMarkerObject

	[Browsable(false)]
	[NonSerializable]
	public GameObject FishMarkerObject
		{
		get
			{
			// Return resulting property
			return fishMarker_;
			} // get
		set
			{
			// Update property
			fishMarker_ = value;
			} // set
		} // FishMarkerObject

	[Browsable(false)]
	[NonSerializable]
	public GameObject ArtifactMarkerObject
		{
		get
			{
			// Return resulting property
			return artifactMarker_;
			} // get
		set
			{
			// Update property
			artifactMarker_ = value;
			} // set
		} // ArtifactMarkerObject

	[Browsable(false)]
	[NonSerializable]
	public GameObject WaypointMarkerObject
		{
		get
			{
			// Return resulting property
			return waypointMarker_;
			} // get
		set
			{
			// Update property
			waypointMarker_ = value;
			} // set
		} // WaypointMarkerObject

	[Browsable(false)]
	[NonSerializable]
	public GameObject SideQuestMarkerObject
		{
		get
			{
			// Return resulting property
			return sideQuestMarker_;
			} // get
		set
			{
			// Update property
			sideQuestMarker_ = value;
			} // set
		} // SideQuestMarkerObject

	[Browsable(false)]
	[NonSerializable]
	public GameObject FinishMarkerObject
		{
		get
			{
			// Return resulting property
			return finishMarker_;
			} // get
		set
			{
			// Update property
			finishMarker_ = value;
			} // set
		} // FinishMarkerObject

	[Browsable(false)]
	[NonSerializable]
	public bool OsdVisible
		{
		get
			{
			// Return resulting property
			return true;
			} // get
		} // OsdVisible

	[Browsable(false)]
	[NonSerializable]
	public bool ViewfinderVisible
		{
		get
			{
			// Return resulting property
			LevelManager levelManager 	= Siblings != null ?
				Siblings.TryGetItemOfType<LevelManager>() : null;
			PlayerControl playerControl = GameWorld.GameObjects.FindComponentByType<PlayerControl>();
			return (levelManager == null || !levelManager.IsFinished) &&
				(playerControl == null || playerControl.Enabled);
			} // get
		} // ViewfinderVisible

	[Browsable(false)]
	[NonSerializable]
	public bool PerkMenuAccessible
		{
		get
			{
			// Return resulting property
			LevelManager levelManager 	= Siblings != null ?
				Siblings.TryGetItemOfType<LevelManager>() : null;
			PlayerControl playerControl = GameWorld.GameObjects.FindComponentByType<PlayerControl>();
			return (levelManager == null || !levelManager.IsFinished) &&
				(playerControl == null || playerControl.Enabled);
			} // get
		} // PerkMenuAccessible

	[Browsable(false)]
	[NonSerializable]
	public bool PerkMenuVisible
		{
		get
			{
			// Return resulting property
			return perkMenuVisible_;
			} // get
		set
			{
			// Update property
			if(perkMenuVisible_ != value)
				{
				perkMenuVisible_ = value;

				// Update menu rotation angle to something sensible
				perkMenuAngle_ = perkMenuItemIndex_ * TwoPi / nPerkMenuItems_;

				// Animate
				UpdatePerkMenu(GameWorld != null ? GameWorld.Time : 0f, 0f);
				} // if
			} // set
		} // PerkMenuVisible

	[Browsable(false)]
	[NonSerializable]
	public int PerkMenuItemIndex
		{
		get
			{
			// Return resulting property
			float angle = perkMenuAngle_;
			// The modulo runs only when the angle is past one full turn either way. A negative
			// result is then shifted into [0, 2π).
			if(angle > TwoPi || angle < -TwoPi)
				angle %= TwoPi;
			if(angle < 0f)
				angle += TwoPi;
			// The angle grows with the index, so it is used here without negation; only the menu
			// geometry is turned by the negated angle (UpdatePerkMenu). Example with 6 items: index
			// 1 gives angle 2π/6 ≈ 1.047.
			return ((int)Math.Round(angle * nPerkMenuItems_ / TwoPi)) % nPerkMenuItems_;
			} // get
		} // PerkMenuItemIndex

	[Browsable(false)]
	[NonSerializable]
	public bool PhotoFrameVisible
		{
		get
			{
			// Check preconditions
			if(lastShotMap_ == null || GameWorld == null)
				return false;

			// Return resulting property
			return GameWorld.Time >= lastShotTime_ &&
				GameWorld.Time < lastShotTime_ + photoFrameDuration_;
			} // get
		} // PhotoFrameVisible

	// ----

	[NonSerializable]
	[Browsable(false)]
	public bool MessageVisible
		{
		get
			{
			// Look for a message effect
			foreach(IScreenEffect effect in effects_)
				{
				if(effect is MessageEffect)
					return true;
				} // foreach
			return false;
			} // get
		} // MessageVisible

	[Browsable(false)]
	[NonSerializable]
	public MessageEffect MessageEffect
		{
		get
			{
			// Look for a message effect
			foreach(IScreenEffect effect in effects_)
				{
				if(effect is MessageEffect)
					return (MessageEffect)effect;
				} // foreach
			return null;
			} // get
		} // MessageEffect

	// ----

	[Browsable(false)]
	[NonSerializable]
	public bool TasksVisible
		{
		get
			{
			// Return resulting property
			return true;
			} // get
		} // TasksVisible
	#endregion

	#region Public Methods
	public void ClearMessages()
		{
		// Clear queues
		messages_.Clear();
		delayedMessages_.Clear();
		} // ClearMessages

	public void DisplayMessage(string id)
		{
		// Append message
		messages_.Enqueue(id);
		} // DisplayMessage

	public void DisplayMessage(string id, float delay)
		{
		// Check if message should wait
		if(delay > 0f)
			{
			// Delay message
			delayedMessages_.Enqueue(id, 1f / (GameWorld.Time + delay));
			} // if
		else
			{
			// Display immediately
			// Append message
			messages_.Enqueue(id);
			} // else
		} // DisplayMessage
	#endregion

	#region Inherited Methods
	protected override void OnGameWorldChanging(EventArgs e)
		{
		// Do inherited stuff
		base.OnGameWorldChanging(e);

		// Reset the time of the last limits warning
		lastLimitsWarningMessageTime_ = float.NegativeInfinity;

		// Remove alert voice
		if(GameWorld != null)
			GameWorld.AudioEnvironment.Voices.Remove(alertVoice_);
		} // OnGameWorldChanging

	protected override void OnGameWorldChanged(EventArgs e)
		{
		// Do inherited stuff
		base.OnGameWorldChanged(e);

		// Add alert voice
		if(GameWorld != null)
			GameWorld.AudioEnvironment.Voices.Add(alertVoice_);
		} // OnGameWorldChanged

	protected override void OnLoad(LoadEventArgs e)
		{
		// Do inherited stuff
		base.OnLoad(e);

		// Preload resources
		if(e.PreloadResources && SoundSystem.Current != null)
			{
			SoundSystem.Current.PreloadSound(perkOpenSoundPath_);
			SoundSystem.Current.PreloadSound(perkCloseSoundPath_);
			SoundSystem.Current.PreloadSound(perkSelectSoundPath_);
			SoundSystem.Current.PreloadSound(perkScrollSoundPath_);
			SoundSystem.Current.PreloadSound(perkUnavailableSoundPath_);
			SoundSystem.Current.PreloadSound(alertSoundPath_);
			SoundSystem.Current.PreloadSound(taskCompleteSoundPath_);
			SoundSystem.Current.PreloadSound(taskFailSoundPath_);
			} // if

		// Outside design mode
		if(!e.DesignMode)
			{
			// Load
			Load();
			} // if
		} // OnLoad

	protected override void OnSuspended(EventArgs e)
		{
		// Do inherited stuff
		base.OnSuspended(e);

		// Suspend for all message effects
		foreach(IScreenEffect effect in effects_)
			{
			if(effect is MessageEffect)
				((MessageEffect)effect).Suspend();
			} // foreach
		} // OnSuspended

	protected override void OnResume(EventArgs e)
		{
		// Do inherited stuff
		base.OnResume(e);

		// Resume for all message effects
		foreach(IScreenEffect effect in effects_)
			{
			if(effect is MessageEffect)
				((MessageEffect)effect).Resume();
			} // foreach
		} // OnResume

	protected override void OnStart(EventArgs e)
		{
		// Do inherited stuff
		base.OnStart(e);

		// Locate still camera
		StillCamera camera = GameWorld.GameObjects.FindComponentByType<StillCamera>();
		if(camera != null)
			camera.ShotTaken += HandleShotTaken;

		// Locate level manager
		LevelManager levelManager = Siblings.TryGetItemOfType<LevelManager>();
		if(levelManager != null)
			{
			levelManager.PhotoTaken += HandlePhotoTaken;
			} // if
		} // OnStart

	protected override void OnUpdate(UpdateEventArgs e)
		{
		// Do inherited stuff
		base.OnUpdate(e);

		// Locate level manager
		LevelManager levelManager = Siblings.TryGetItemOfType<LevelManager>();

		// Update effects
		bool removeEffects = false;
		foreach(IScreenEffect effect in effects_)
			{
			effect.Update(e.Time, e.TimeStep);
			if(effect.Finished)
				removeEffects = true;
			} // foreach
		if(removeEffects)
			{
			// Copy collection
			IScreenEffect[] effects = effects_.ToArray();
			foreach(IScreenEffect effect in effects)
				{
				// Check property
				if(effect.Finished)
					effects_.Remove(effect);
				} // foreach
			} // if

		// Check delayed messages
		if(delayedMessages_.Count > 0 && e.Time >= 1f / delayedMessages_.MaxPriority)
			{
			// Enqueue next delayed message
			messages_.Enqueue(delayedMessages_.Dequeue());
			} // if

		// Check messages
		if(!MessageVisible && messages_.Count > 0 && messengerGeometry_ != null)
			{
			// Place frame in the middle of the screen
			GeometryLayer layer		= messengerGeometry_.Layers[0];
			string messageId 			= messages_.Dequeue();
			string message 				= textFont_.BreakText(Project.StringTable.GetValue(messageId),
				layer.Width - 2 * (int)messageFrame_.X);
			int textHeight				= textFont_.GetTextHeight(message);
			int height						= textHeight + 2 * (int)messageFrame_.Y;
			int top 							= layer.Top + (layer.Height - height) / 2;
			// Moves the layer's top edge to y = 0, scales it to the text height, then moves it to
			// the vertically centred top. The frame grows with the wrapped text.
			layer.Transformation = AffineTransform.Concat(
				AffineTransform.Translation(0f, -layer.Y, 0f),
				AffineTransform.Scaling(1f, (float)height / layer.Height, 1f),
				AffineTransform.Translation(0f, top, 0f));

			// Add message effect
			int x = layer.X + (int)messageFrame_.X;
			int y = top + (int)messageFrame_.Y;
			effects_.Add(new MessageEffect(x, y, textFont_, message, messageColor_, messageId));
			} // if

		// Update cylinder pressure
		UpdateCylinderPressure(e.Time, e.TimeStep);

		// Update viewfinder on time passing when auto-focusing
		UpdateViewfinder(e.Time);

		// Update perk menu animation
		UpdatePerkMenu(e.Time, e.TimeStep);

		// Check level limits
		if(levelManager != null && !levelManager.IsFinished)
			CheckLevelLimits(e.Time);

		// Reset global task if it is due
		if(e.Time > lastGlobalTaskTime_ + lastGlobalTaskDuration_)
			lastGlobalTask_ = null;
		} // OnUpdate

	protected override void OnRenderLayer(RenderEventArgs e)
		{
		// Do inherited stuff
		base.OnRenderLayer(e);

		// Decide what to do
		switch(e.Layer)
			{
			// Game GUI
			case RenderLayers.GUI:
				// Paint light shaft
				PaintLightShaft(e.Renderer);

				// Defocus viewport
				if(ViewfinderVisible)
					{
					// Defocus
					StillCamera camera 	= GameWorld.GameObjects.FindComponentByType<StillCamera>();
					if(camera != null && camera.TurnedOn && camera.IsFocusing)
						Defocus(e.Renderer, e.Camera, camera.Frustum, camera.Camera.Transformation,
							camera.CocRadius * camera.DefocusFactor);
					} // if

				// Paint OSD
				PaintOsd(e.Renderer);

				// Paint messenger
				PaintMessenger(e.Renderer);

				// Paint tasks
				PaintTasks(e.Renderer);

				// Paint viewfinder
				PaintViewfinder(e.Renderer, e.Camera);

				// Paint perk menu
				PaintPerkMenu(e.Renderer);

				// Paint effects
				foreach(IScreenEffect effect in effects_)
					effect.Render(e.Renderer, e.Camera);
				break;
			} // switch
		} // OnRenderLayer

	protected override void OnButtonPressed(ButtonEventArgs e)
		{
		// Do inherited stuff
		base.OnButtonPressed(e);

		// Check if player moved to the left on
		// perk menu
		if(e.Bindings.Contains("PerkMenuScrollLeft") && PerkMenuAccessible && PerkMenuVisible)
			{
			// Scroll to the left
			perkMenuItemIndex_ --;

			// Play sound
			GameWorld.AudioEnvironment.Play(perkScrollSoundPath_);
			} // if

		// Check if player moved to the right on
		// perk menu
		if(e.Bindings.Contains("PerkMenuScrollRight") && PerkMenuAccessible && PerkMenuVisible)
			{
			// Scroll to the right
			perkMenuItemIndex_ ++;

			// Play sound
			GameWorld.AudioEnvironment.Play(perkScrollSoundPath_);
			} // if
		} // OnButtonPressed

	protected override void OnButtonReleased(ButtonEventArgs e)
		{
		// Do inherited stuff
		base.OnButtonReleased(e);

		// Check if player toggled perk menu
		if(e.Bindings.Contains("PerkMenu") && perkMenuGeometry_ != null && PerkMenuAccessible)
			{
			// Toggle
			PerkMenuVisible = !PerkMenuVisible;

			// Play sound
			GameWorld.AudioEnvironment.Play(PerkMenuVisible ? perkOpenSoundPath_ : perkCloseSoundPath_);
			} // if

		// Check if player selected perk
		if(e.Bindings.Contains("PerkMenuSelect") && perkMenuGeometry_ != null &&
			PerkMenuAccessible && PerkMenuVisible)
			{
			// Locate selected perk
			int perk = PerkMenuItemIndex;

			// Check if perk is available
			if(CanUsePerk(perk))
				{
				// Close
				PerkMenuVisible = false;
				// Note the time
				perkActivationTime_ = GameWorld.Time;

				// Play sound
				GameWorld.AudioEnvironment.Play(perkSelectSoundPath_);
				// Execute
				UsePerk(PerkMenuItemIndex);
				} // if

			// Otherwise
			else
				{
				// Play sound
				GameWorld.AudioEnvironment.Play(perkUnavailableSoundPath_);
				} // else
			} // if
		} // OnButtonReleased

	protected override void OnAxisChanged(AxisEventArgs e)
		{
		// Do inherited stuff
		base.OnAxisChanged(e);

		// Check if player changed the perk
		if(e.Bindings.Contains("PerkMenuScroll") && PerkMenuAccessible && PerkMenuVisible)
			{
			// Adjust index by one
			if(e.Relative > 0)
				perkMenuItemIndex_ ++;
			else
				perkMenuItemIndex_ --;

			// Play sound
			GameWorld.AudioEnvironment.Play(perkScrollSoundPath_);
			} // if
		} // OnAxisChanged
	#endregion

	#region Event Processing
	void HandleShotTaken(object sender, ShotTakenEventArgs e)
		{
		// Add visual effect
		effects_.Add(new FlashEffect(Color3.White, flashDuration_));

		// Update the time
		lastShotMap_ = e.Map;
		lastShotTime_ = e.Time;
		} // HandleShotTaken

	void HandlePhotoTaken(object sender, PhotoTakenEventArgs e)
		{
		// Check if a global task has been completed
		if(e.GlobalTask != null)
			{
			// Show it
			lastGlobalTask_ = e.GlobalTask;
			lastGlobalTaskTime_ = e.Time;
			} // if

		// Check the rating
		if(e.Rating > 0 && viewfinderGeometry_ != null && material_ != null)
			{
			// Add visual effect
			effects_.Add(new RatingEffect(viewfinderGeometry_, material_.ColorMap,
				viewfinderGeometry_.Layers[(int)ViewfinderElement.Stars], e.Rating,
				e.Task != null ? Color3.White : new Color3(1f, 0f, 0f), GameWorld.AudioEnvironment,
				e.Task != null ? taskCompleteSoundPath_ : taskFailSoundPath_));

			// Check if perfect focus was achieved manually
			StillCamera camera 	= GameWorld.GameObjects.FindComponentByType<StillCamera>();
			// The perfect-focus effect is added only in manual focus mode.
			if(e.IsPerfectFocused && camera != null && camera.FocusMode == FocusMode.Manual)
				{
				// Add more effects
				effects_.Add(new PerfectFocusEffect(viewfinderGeometry_, material_.ColorMap,
					viewfinderGeometry_.Layers[(int)ViewfinderElement.PerfectFocus]));
				} // if
			} // if
		} // HandlePhotoTaken

	void HandleCutsceneEntered(object sender, EventArgs e)
		{
		// Remove rating and focus effects, keep messages
		IScreenEffect[] effects = effects_.ToArray();
		foreach(IScreenEffect effect in effects)
			{
			// Check property
			if(effect is RatingEffect || effect is PerfectFocusEffect)
				effects_.Remove(effect);
			} // foreach
		} // HandleCutsceneEntered
	#endregion

	#region Auxiliary Methods
	void Load()
		{
		// Free resources
		if(perkMenuGeometry_ != null)
			{
			perkMenuGeometry_.Dispose();
			perkMenuGeometry_ = null;
			} // if

		// Viewfinder
		if(viewfinderGeometry_ != null)
			{
			viewfinderGeometry_.Dispose();
			viewfinderGeometry_ = null;
			} // if

		// Task
		if(taskGeometry_ != null)
			{
			taskGeometry_.Dispose();
			taskGeometry_ = null;
			} // if

		// Messenger
		if(messengerGeometry_ != null)
			{
			messengerGeometry_.Dispose();
			messengerGeometry_ = null;
			} // if

		// On-screen display
		if(osdGeometry_ != null)
			{
			osdGeometry_.Dispose();
			osdGeometry_ = null;
			} // if

		// Material
		if(material_ != null)
			{
			material_.Dispose();
			material_ = null;
			} // if

		// Create name lists
		taskNames_ = new List<string[]>();
		globalTaskNames_ = new List<string[]>();

		// Load GUI image
		if(!string.IsNullOrEmpty(imagePath_) && Renderer.Current != null)
			{
			// Load and pack
			LayeredImage image 				= null;
			LayeredImage mipMap 			= null;
			TextureImage compressedImage	= null;
			try
				{
				// Load
				image 		= LayeredImage.Load(imagePath_);
				image.ConvertTo(PixelFormat.A8R8G8B8);
				mipMap 		= image.Clone();
				compressedImage = TextureAtlas.FromLayeredImage(mipMap, true, 1, PixelFormat.A8R8G8B8);
				} // try
			catch(System.IO.IOException exception)
				{
				// Display message
				System.Console.Error.WriteLine(exception.Message);
				} // catch

			// Check validity
			if(compressedImage != null)
				{
				// Create map
				Map map 						= new Map(string.Format(
					"OnScreenDisplay.Map \"{0}\"", imagePath_), AccessMode.ReadWrite, compressedImage);
				map.WrapU 					= WrapMode.Clamp;
				map.WrapV 					= WrapMode.Clamp;
				map.WrapW 					= WrapMode.Clamp;

				// Create material
				material_ = new Material("OnScreenDisplay.Material");
				material_.DiffuseColor	= Color3.White;
				material_.ColorMap		= map;
				material_.BlendMode 		= BlendMode.SourceAlpha;
				material_.AlphaThreshold = 0.01f;

				// Create geometry
				osdGeometry_ 					= new LayeredGeometry(string.Format(
					"OnScreenDisplay.OsdGeometry \"{0}\"", imagePath_));

				// Create layers
				string[] osdElements 		= Enum.GetNames(typeof(OsdElement));
				foreach(string osdElement in osdElements)
					osdGeometry_.Layers.Add(new GeometryLayer(osdElement));

				// Apply layered image
				osdGeometry_.Apply(image, mipMap, false);

				// Hide
				osdGeometry_.Layers[(int)OsdElement.PhotoFrame].Visible = false;
				osdGeometry_.Layers[(int)OsdElement.EpisodeName].Visible = false;
				osdGeometry_.Layers[(int)OsdElement.PoiName].Visible = false;
				osdGeometry_.Layers[(int)OsdElement.PoiMarkerThrobber].Visible = false;
				osdGeometry_.Layers[(int)OsdElement.PoiMarker].Visible = false;
				osdGeometry_.Layers[(int)OsdElement.SecretPointerThrobber].Visible = false;
				osdGeometry_.Layers[(int)OsdElement.SecretPointer].Visible = false;
				osdGeometry_.Layers[(int)OsdElement.FishPointerThrobber].Visible = false;
				osdGeometry_.Layers[(int)OsdElement.FishPointer].Visible = false;
				osdGeometry_.Layers[(int)OsdElement.ArtifactPointerThrobber].Visible = false;
				osdGeometry_.Layers[(int)OsdElement.ArtifactPointer].Visible = false;
				osdGeometry_.Layers[(int)OsdElement.WaypointPointerThrobber].Visible = false;
				osdGeometry_.Layers[(int)OsdElement.WaypointPointer].Visible = false;
				osdGeometry_.Layers[(int)OsdElement.SideQuestPointerThrobber].Visible = false;
				osdGeometry_.Layers[(int)OsdElement.SideQuestPointer].Visible = false;
				osdGeometry_.Layers[(int)OsdElement.FinishPointerThrobber].Visible = false;
				osdGeometry_.Layers[(int)OsdElement.FinishPointer].Visible = false;

				// Align pointers relative to their markers
				osdGeometry_.Layers[(int)OsdElement.PoiMarker].SetLocation(
					osdGeometry_.Layers[(int)OsdElement.PoiMarker].X -
					osdGeometry_.Layers[(int)OsdElement.PoiMarkerThrobber].X -
					osdGeometry_.Layers[(int)OsdElement.PoiMarkerThrobber].Width / 2,
					osdGeometry_.Layers[(int)OsdElement.PoiMarker].Y -
					osdGeometry_.Layers[(int)OsdElement.PoiMarkerThrobber].Y -
					osdGeometry_.Layers[(int)OsdElement.PoiMarkerThrobber].Height / 2);
				osdGeometry_.Layers[(int)OsdElement.SecretPointer].SetLocation(
					osdGeometry_.Layers[(int)OsdElement.SecretPointer].X -
					osdGeometry_.Layers[(int)OsdElement.SecretPointerThrobber].X -
					osdGeometry_.Layers[(int)OsdElement.SecretPointerThrobber].Width / 2,
					osdGeometry_.Layers[(int)OsdElement.SecretPointer].Y -
					osdGeometry_.Layers[(int)OsdElement.SecretPointerThrobber].Y -
					osdGeometry_.Layers[(int)OsdElement.SecretPointerThrobber].Height / 2);
				osdGeometry_.Layers[(int)OsdElement.FishPointer].SetLocation(
					osdGeometry_.Layers[(int)OsdElement.FishPointer].X -
					osdGeometry_.Layers[(int)OsdElement.FishPointerThrobber].X -
					osdGeometry_.Layers[(int)OsdElement.FishPointerThrobber].Width / 2,
					osdGeometry_.Layers[(int)OsdElement.FishPointer].Y -
					osdGeometry_.Layers[(int)OsdElement.FishPointerThrobber].Y -
					osdGeometry_.Layers[(int)OsdElement.FishPointerThrobber].Height / 2);
				osdGeometry_.Layers[(int)OsdElement.ArtifactPointer].SetLocation(
					osdGeometry_.Layers[(int)OsdElement.ArtifactPointer].X -
					osdGeometry_.Layers[(int)OsdElement.ArtifactPointerThrobber].X -
					osdGeometry_.Layers[(int)OsdElement.ArtifactPointerThrobber].Width / 2,
					osdGeometry_.Layers[(int)OsdElement.ArtifactPointer].Y -
					osdGeometry_.Layers[(int)OsdElement.ArtifactPointerThrobber].Y -
					osdGeometry_.Layers[(int)OsdElement.ArtifactPointerThrobber].Height / 2);
				osdGeometry_.Layers[(int)OsdElement.WaypointPointer].SetLocation(
					osdGeometry_.Layers[(int)OsdElement.WaypointPointer].X -
					osdGeometry_.Layers[(int)OsdElement.WaypointPointerThrobber].X -
					osdGeometry_.Layers[(int)OsdElement.WaypointPointerThrobber].Width / 2,
					osdGeometry_.Layers[(int)OsdElement.WaypointPointer].Y -
					osdGeometry_.Layers[(int)OsdElement.WaypointPointerThrobber].Y -
					osdGeometry_.Layers[(int)OsdElement.WaypointPointerThrobber].Height / 2);
				osdGeometry_.Layers[(int)OsdElement.SideQuestPointer].SetLocation(
					osdGeometry_.Layers[(int)OsdElement.SideQuestPointer].X -
					osdGeometry_.Layers[(int)OsdElement.SideQuestPointerThrobber].X -
					osdGeometry_.Layers[(int)OsdElement.SideQuestPointerThrobber].Width / 2,
					osdGeometry_.Layers[(int)OsdElement.SideQuestPointer].Y -
					osdGeometry_.Layers[(int)OsdElement.SideQuestPointerThrobber].Y -
					osdGeometry_.Layers[(int)OsdElement.SideQuestPointerThrobber].Height / 2);
				osdGeometry_.Layers[(int)OsdElement.FinishPointer].SetLocation(
					osdGeometry_.Layers[(int)OsdElement.FinishPointer].X -
					osdGeometry_.Layers[(int)OsdElement.FinishPointerThrobber].X -
					osdGeometry_.Layers[(int)OsdElement.FinishPointerThrobber].Width / 2,
					osdGeometry_.Layers[(int)OsdElement.FinishPointer].Y -
					osdGeometry_.Layers[(int)OsdElement.FinishPointerThrobber].Y -
					osdGeometry_.Layers[(int)OsdElement.FinishPointerThrobber].Height / 2);

				// Center specific elements
				osdGeometry_.Layers[(int)OsdElement.PoiMarkerThrobber].SetLocation(
					-osdGeometry_.Layers[(int)OsdElement.PoiMarkerThrobber].Width / 2,
					-osdGeometry_.Layers[(int)OsdElement.PoiMarkerThrobber].Height / 2);
				osdGeometry_.Layers[(int)OsdElement.SecretPointerThrobber].SetLocation(
					-osdGeometry_.Layers[(int)OsdElement.SecretPointerThrobber].Width / 2,
					-osdGeometry_.Layers[(int)OsdElement.SecretPointerThrobber].Height / 2);
				osdGeometry_.Layers[(int)OsdElement.FishPointerThrobber].SetLocation(
					-osdGeometry_.Layers[(int)OsdElement.FishPointerThrobber].Width / 2,
					-osdGeometry_.Layers[(int)OsdElement.FishPointerThrobber].Height / 2);
				osdGeometry_.Layers[(int)OsdElement.ArtifactPointerThrobber].SetLocation(
					-osdGeometry_.Layers[(int)OsdElement.ArtifactPointerThrobber].Width / 2,
					-osdGeometry_.Layers[(int)OsdElement.ArtifactPointerThrobber].Height / 2);
				osdGeometry_.Layers[(int)OsdElement.WaypointPointerThrobber].SetLocation(
					-osdGeometry_.Layers[(int)OsdElement.WaypointPointerThrobber].Width / 2,
					-osdGeometry_.Layers[(int)OsdElement.WaypointPointerThrobber].Height / 2);
				osdGeometry_.Layers[(int)OsdElement.SideQuestPointerThrobber].SetLocation(
					-osdGeometry_.Layers[(int)OsdElement.SideQuestPointerThrobber].Width / 2,
					-osdGeometry_.Layers[(int)OsdElement.SideQuestPointerThrobber].Height / 2);
				osdGeometry_.Layers[(int)OsdElement.FinishPointerThrobber].SetLocation(
					-osdGeometry_.Layers[(int)OsdElement.FinishPointerThrobber].Width / 2,
					-osdGeometry_.Layers[(int)OsdElement.FinishPointerThrobber].Height / 2);

				// Create geometry
				messengerGeometry_								= new LayeredGeometry(string.Format(
					"OnScreenDisplay.MessengerGeometry \"{0}\"", imagePath_));

				// Create layers
				messengerGeometry_.Layers.Add(new GeometryLayer("Messenger"));

				// Apply layered image
				messengerGeometry_.Apply(image, mipMap, false);

				// Create geometry
				taskGeometry_									= new LayeredGeometry(string.Format(
					"OnScreenDisplay.TaskGeometry \"{0}\"", imagePath_));

				// Create layers
				string[] taskElements 		= Enum.GetNames(typeof(TaskElement));
				foreach(string taskElement in taskElements)
					taskGeometry_.Layers.Add(new GeometryLayer(taskElement));

				// Create all task layers sequentially
				foreach(ImageLayer imageLayer in image.Layers)
					{
					// Check validity
					if(imageLayer.Name.Length <= 5 || imageLayer.Name.Substring(0, 5) != "Task.")
						continue;

					// Extract names
					string[] names = Converter.InvariantStringToStringTable(
						imageLayer.Name.Substring(5));
					if(names != null)
						Array.Sort<string>(names);

					// Create
					taskGeometry_.Layers.Add(new GeometryLayer(imageLayer.Name));
					taskNames_.Add(names);
					} // foreach

				// Create all global task layers sequentially
				foreach(ImageLayer imageLayer in image.Layers)
					{
					// Check validity
					if(imageLayer.Name.Length <= 11 || imageLayer.Name.Substring(0, 11) != "GlobalTask.")
						continue;

					// Extract names
					string[] names = Converter.InvariantStringToStringTable(
						imageLayer.Name.Substring(11));
					if(names != null)
						Array.Sort<string>(names);

					// Create
					taskGeometry_.Layers.Add(new GeometryLayer(imageLayer.Name));
					globalTaskNames_.Add(names);
					} // foreach

				// Apply layered image
				taskGeometry_.Apply(image, mipMap, false);

				// Create geometry
				viewfinderGeometry_		= new LayeredGeometry(string.Format(
					"OnScreenDisplay.ViewfinderGeometry \"{0}\"", imagePath_));

				// Create layers
				string[] viewfinderElements 	= Enum.GetNames(typeof(ViewfinderElement));
				foreach(string viewfinderElement in viewfinderElements)
					{
					GeometryLayer layer = new GeometryLayer(viewfinderElement);
					viewfinderGeometry_.Layers.Add(layer);
					} // foreach

				// Apply layered image
				viewfinderGeometry_.Apply(image, mipMap, false);

				// Hide
				viewfinderGeometry_.Layers[(int)ViewfinderElement.Focus].Visible = false;
				viewfinderGeometry_.Layers[(int)ViewfinderElement.FocusIndicator].Visible = false;
				viewfinderGeometry_.Layers[(int)ViewfinderElement.NoStar].Visible = false;
				viewfinderGeometry_.Layers[(int)ViewfinderElement.OneStar].Visible = false;
				viewfinderGeometry_.Layers[(int)ViewfinderElement.TwoStars].Visible = false;
				viewfinderGeometry_.Layers[(int)ViewfinderElement.ThreeStars].Visible = false;
				viewfinderGeometry_.Layers[(int)ViewfinderElement.FourStars].Visible = false;
				viewfinderGeometry_.Layers[(int)ViewfinderElement.Stars].Visible = false;
				viewfinderGeometry_.Layers[(int)ViewfinderElement.PerfectFocus].Visible = false;

				// Create geometry
				perkMenuGeometry_		= new LayeredGeometry(string.Format(
					"OnScreenDisplay.PerkMenuGeometry \"{0}\"", imagePath_));

				// Create layers
				string[] perkMenuElements	= Enum.GetNames(typeof(PerkMenuElement));
				foreach(string perkMenuElement in perkMenuElements)
					perkMenuGeometry_.Layers.Add(new GeometryLayer(perkMenuElement));

				// Apply layered image
				perkMenuGeometry_.Apply(image, mipMap, false);

				// Hide
				perkMenuGeometry_.Layers[(int)PerkMenuElement.Frame].Visible = false;
				perkMenuGeometry_.Layers[(int)PerkMenuElement.AutofocusUnavailable].Visible = false;
				perkMenuGeometry_.Layers[(int)PerkMenuElement.AutofocusAvailable].Visible = false;
				perkMenuGeometry_.Layers[(int)PerkMenuElement.AutofocusHighlighted].Visible = false;
				perkMenuGeometry_.Layers[(int)PerkMenuElement.FindFishUnavailable].Visible = false;
				perkMenuGeometry_.Layers[(int)PerkMenuElement.FindFishAvailable].Visible = false;
				perkMenuGeometry_.Layers[(int)PerkMenuElement.FindFishHighlighted].Visible = false;
				perkMenuGeometry_.Layers[(int)PerkMenuElement.FindArtifactUnavailable].Visible = false;
				perkMenuGeometry_.Layers[(int)PerkMenuElement.FindArtifactAvailable].Visible = false;
				perkMenuGeometry_.Layers[(int)PerkMenuElement.FindArtifactHighlighted].Visible = false;
				perkMenuGeometry_.Layers[(int)PerkMenuElement.FindSecretUnavailable].Visible = false;
				perkMenuGeometry_.Layers[(int)PerkMenuElement.FindSecretAvailable].Visible = false;
				perkMenuGeometry_.Layers[(int)PerkMenuElement.FindSecretHighlighted].Visible = false;
				perkMenuGeometry_.Layers[(int)PerkMenuElement.ExtraPhotosUnavailable].Visible = false;
				perkMenuGeometry_.Layers[(int)PerkMenuElement.ExtraPhotosAvailable].Visible = false;
				perkMenuGeometry_.Layers[(int)PerkMenuElement.ExtraPhotosHighlighted].Visible = false;
				perkMenuGeometry_.Layers[(int)PerkMenuElement.ExtraAirUnavailable].Visible = false;
				perkMenuGeometry_.Layers[(int)PerkMenuElement.ExtraAirAvailable].Visible = false;
				perkMenuGeometry_.Layers[(int)PerkMenuElement.ExtraAirHighlighted].Visible = false;
				} // if

			// Release texture
			if(compressedImage != null)
				compressedImage.Dispose();

			// Release image
			if(mipMap != null)
				mipMap.Dispose();

			// Release image
			if(image != null)
				image.Dispose();
			} // if
		} // Load

	void UpdateCylinderPressure(float time, float timeStep)
		{
		// Check what level is reached
		DivingPhysics diving = GameWorld.GameObjects.FindComponentByType<DivingPhysics>();
		if(diving != null)
			{
			// Compute available pressure ratio
			float pressureLevel = diving.AvailableCylinderPressure / diving.NominalCylinderPressure;

			// Check if level increased
			if(pressureLevel > cylinderPressureLevel_)
				{
				// Animate it
				cylinderPressureLevel_ = Math.Min(cylinderPressureLevel_ +
					cylinderFillUpSpeed_ * timeStep, pressureLevel);

				// Check if level is out of the alert zone
				if(cylinderPressureLevel_ > cylinderPressureWarningLevel_)
					alertVoice_.Stop();
				} // if
			else
				{
				// Remember it
				cylinderPressureLevel_ = pressureLevel;

				// Check if we're in the alert zone
				if(cylinderPressureLevel_ <= cylinderPressureWarningLevel_)
					{
					// Check if the level is finished
					LevelManager levelManager = Siblings.TryGetItemOfType<LevelManager>();
					if(levelManager != null && levelManager.IsFinished)
						{
						// No alarm
						alertVoice_.Stop();
						} // if
					else
						{
						// Loud alarm
						alertVoice_.Play();
						} // else
					} // if
				} // else
			} // if

		// Update GUI
		if(osdGeometry_ != null)
			{
			// Check if cylinder is empty
			bool pressureEmptyWarning	 	= cylinderPressureLevel_ <= cylinderPressureWarningLevel_;

			// Update oxygen value
			GeometryLayer layer 				= osdGeometry_.Layers[(int)OsdElement.OxygenMeterColor];
			// Scales the meter about its bottom edge so it shrinks downward. The scale is clamped
			// to [0, 1] so over-pressure cannot overflow the meter.
			layer.Transformation 			= AffineTransform.Concat(
				AffineTransform.Translation(new Vector3(0f, -layer.Bottom, 0f)),
				AffineTransform.Scaling(new Vector3(1f, Functions.Clamp(cylinderPressureLevel_, 0f, 1f), 1f)),
				AffineTransform.Translation(new Vector3(0f, layer.Bottom, 0f)));

			// Make it blink if necessary
			layer.Opacity = pressureEmptyWarning ?
				Blink(oxygenMeterBlinkingOpacityMin_, 1f,
				oxygenMeterBlinkingFrequency_, time) : 1f;
			} // if
		} // UpdateCylinderPressure

	void UpdateViewfinder(float time)
		{
		// Check if viewfinder is valid
		if(viewfinderGeometry_ != null)
			{
			// Find camera
			StillCamera camera 	= GameWorld.GameObjects.FindComponentByType<StillCamera>();
			if(camera != null)
				{
				// Find maximum score that can be gained
				int	score 		= -1;
				LevelManager levelManager	= Siblings.TryGetItemOfType<LevelManager>();
				if(levelManager != null)
					{
					// Iterate through all entities
					ScoredItem scoredItem;
					int candidateScore;
					foreach(GameObject gameObject in
						GameWorld.GameObjects.FindAllByComponentType<ScoredItem>())
						{
						// Check if this is a fish or starfish
						if(!gameObject.Components.ContainsItemOfType<FishBehavior>() &&
							!gameObject.Components.ContainsItemOfType<StarfishMotion>())
							continue;

						// Check properties
						scoredItem 			= gameObject.Components.OfType<ScoredItem>();
						// Only fish and starfish that belong to an active task and are inside the
						// frame count. Covered items are skipped below, by the IsCovered check.
						if(!scoredItem.IsActiveTask(levelManager) || !scoredItem.IsInFrame(camera))
							continue;

						// Check if score is bigger than previous one
						candidateScore 	= scoredItem.GetFieldScore(camera);
						if(candidateScore > score && !scoredItem.IsCovered(camera))
							score 				= candidateScore;
						} // foreach
					} // if

				// Decide what to display
				viewfinderGeometry_.Layers[(int)ViewfinderElement.NoStar].Visible =
					score < 0;
				viewfinderGeometry_.Layers[(int)ViewfinderElement.OneStar].Visible =
					score == 0;
				viewfinderGeometry_.Layers[(int)ViewfinderElement.TwoStars].Visible =
					score == 1;
				viewfinderGeometry_.Layers[(int)ViewfinderElement.ThreeStars].Visible =
					score == 2;
				viewfinderGeometry_.Layers[(int)ViewfinderElement.FourStars].Visible =
					score >= 3;

				// Update autofocus icon
				viewfinderGeometry_.Layers[(int)ViewfinderElement.AutoFocus].Opacity =
					camera.FocusMode == FocusMode.Manual ?
					autoFocusDisabledOpacity_ : 1f;
				viewfinderGeometry_.Layers[(int)ViewfinderElement.AutoFocus].Visible =
					camera.FocusMode != FocusMode.None;

				// Update record indicator
				viewfinderGeometry_.Layers[(int)ViewfinderElement.RecordOn].Visible =
					camera.RecordMode;

				// Update flash charging indicator
				viewfinderGeometry_.Layers[(int)ViewfinderElement.Flash].Opacity =
					camera.FlashCharging  ?
					Blink(0f, flashChargingOpacity_, flashBlinkingFrequency_, time) : 1f;

				// Update zoom indicator
				float zoomKnob = -zoomIndicatorRange_ * 0.5f *
					(float)Math.Log(camera.ZoomFactorRatio, 2);
				AffineTransform zoomTransformation = AffineTransform.Translation(
					new Vector3(0f, zoomKnob, 0f));
				viewfinderGeometry_.Layers[(int)ViewfinderElement.ZoomControl].Transformation =
					zoomTransformation;

				// Update focus indicator
				float focusKnob = focusIndicatorRange_ * (camera.FocusingProgress + 1) * 0.5f;
				AffineTransform focusTransformation = AffineTransform.Translation(
					new Vector3(focusKnob, 0f, 0f));
				viewfinderGeometry_.Layers[(int)ViewfinderElement.FocusIndicator].
					Transformation 	= focusTransformation;
				viewfinderGeometry_.Layers[(int)ViewfinderElement.FocusIndicator].Visible =
					camera.FocusMode != FocusMode.None;
				viewfinderGeometry_.Layers[(int)ViewfinderElement.Focus].Visible =
					camera.FocusMode != FocusMode.None;
				} // if
			} // if
		} // UpdateViewfinder

	void UpdatePerkMenu(float time, float timeStep)
		{
		// Check if perk menu is valid
		if(perkMenuGeometry_ != null)
			{
			// Animate item change
			// Compute the new purpose angle
			float angle	= perkMenuItemIndex_ * TwoPi / nPerkMenuItems_;
			// Compute the difference
			float difference = angle - perkMenuAngle_;
			// Check if is not already set
			if(Math.Abs(difference) > perkMenuRotationSpeed_ * timeStep)
				{
				// Rotate
				perkMenuAngle_ += perkMenuRotationSpeed_ * timeStep * Functions.Sign(difference);
				} // if
			else
				{
				// Update
				perkMenuAngle_ = angle;
				} // else

			// Align perk elements
			// Assume center of the menu in the middle of the frame
			Vector2 menuCenter 		= new Vector2(perkMenuGeometry_.Width * 0.5f,
				perkMenuGeometry_.Height * 0.5f);

			// Iterate through all layers
			for(int i = (int)PerkMenuElement.AutofocusUnavailable;
				i <= (int)PerkMenuElement.ExtraAirHighlighted; i ++)
				{
				// Locate next layer
				GeometryLayer layer = perkMenuGeometry_.Layers[i];

				// Compute shadow-free untransformed center
				Vector2 layerCenter = new Vector2(
					(layer.Left + layer.Right - (int)perkMenuItemShadow_.X) * 0.5f,
					(layer.Top + layer.Bottom - (int)perkMenuItemShadow_.Y) * 0.5f);

				// Compute the offset
				Vector2 offset 		= Vector2.Rotate(layerCenter - menuCenter,
					-perkMenuAngle_ + TwoPi / (2 * nPerkMenuItems_)) +
					menuCenter - layerCenter;

				// Update transformation
				layer.Transformation = AffineTransform.Translation(offset);

				// Hide
				layer.Visible		= false;
				} // for

			// Locate currently selected elements
			int perk			= PerkMenuItemIndex;

			// Check if menu is visible
			if(PerkMenuVisible)
				{
				// Show menu
				perkMenuGeometry_.Layers[(int)PerkMenuElement.Frame].Visible = true;

				// Update frame transparency
				perkMenuGeometry_.Layers[(int)PerkMenuElement.Frame].Opacity =
					CanUsePerk(perk) ? 1f : perkMenuItemDisabledOpacity_;

				// Iterate through all perks
				for(int i = 0; i < nPerkMenuItems_; i ++)
					{
					// Locate availability
					bool available		= IsPerkAvailable(i);
					bool accessible		= available ? CanUsePerk(i) : false;
					float opacity		= accessible ? 1f : perkMenuItemDisabledOpacity_;

					// Show unavailable icon if necessary
					perkMenuGeometry_.Layers[(int)PerkMenuElement.AutofocusUnavailable + i * 3].Visible = !available;
					perkMenuGeometry_.Layers[(int)PerkMenuElement.AutofocusUnavailable + i * 3].Opacity = opacity;

					// Show available icon if necessary
					perkMenuGeometry_.Layers[(int)PerkMenuElement.AutofocusAvailable + i * 3].Visible =
						available && i != perk;
					perkMenuGeometry_.Layers[(int)PerkMenuElement.AutofocusAvailable + i * 3].Opacity = opacity;

					// Show highlighted icon if necessary
					perkMenuGeometry_.Layers[(int)PerkMenuElement.AutofocusHighlighted + i * 3].Visible =
						available && i == perk;
					perkMenuGeometry_.Layers[(int)PerkMenuElement.AutofocusHighlighted + i * 3].Opacity = opacity;
					} // for
				} // if

			// Otherwise
			else
				{
				// Keep the selected perk blinking for a while after activation
				// Check if perk has recently been triggered
				bool triggered			= time >= perkActivationTime_ && time <= perkActivationTime_ + perkBlinkingDuration_;
				// Decide whether we blink or not
				float opacity				= triggered ? BlinkPhaseShifted(perkBlinkingOpacityMin_, 1f,
					perkBlinkingFrequency_, time - perkActivationTime_) : 0f;

				// Fade frame
				perkMenuGeometry_.Layers[(int)PerkMenuElement.Frame].Visible = true;
				perkMenuGeometry_.Layers[(int)PerkMenuElement.Frame].Opacity = opacity;

				// Iterate through all perks
				for(int i = 0; i < nPerkMenuItems_; i ++)
					{
					// Hide all icons but the highlighted one
					perkMenuGeometry_.Layers[(int)PerkMenuElement.AutofocusUnavailable + i * 3].Visible = false;
					perkMenuGeometry_.Layers[(int)PerkMenuElement.AutofocusUnavailable + i * 3].Opacity = opacity;
					perkMenuGeometry_.Layers[(int)PerkMenuElement.AutofocusAvailable + i * 3].Visible = false;
					perkMenuGeometry_.Layers[(int)PerkMenuElement.AutofocusAvailable + i * 3].Opacity = opacity;
					// After closing, only the chosen icon stays, and only during the blink window.
					perkMenuGeometry_.Layers[(int)PerkMenuElement.AutofocusHighlighted + i * 3].Visible
						= i != perk ? false : triggered;
					perkMenuGeometry_.Layers[(int)PerkMenuElement.AutofocusHighlighted + i * 3].
						Opacity 			= opacity;
					} // for
				} // else
			} // if
		} // UpdatePerkMenu

	void PaintLightShaft(Renderer renderer)
		{
		// Check if flashlight is valid
		Flashlight flashlight	= GameWorld.GameObjects.FindComponentByType<Flashlight>();
		if(flashlight != null && flashlight.TurnedOn && flashlight.LightShaftMap != null)
			{
			// Locate viewport
			Viewport viewport		= renderer.Viewport;

			// Compute light shaft dimensions
			int lightShaftSize 	= (int)Math.Round(viewport.Height * flashlight.LightShaftMapSize);

			// Paint light shaft
			float intensity		= flashlight.LightShaftIntensity;
			renderer.DrawRectangle((viewport.Width - lightShaftSize) / 2,
				viewport.Height - lightShaftSize,
				lightShaftSize, lightShaftSize, new Color3(intensity, intensity, intensity), 1f,
				flashlight.LightShaftMap, BlendMode.Add);
			} // if
		} // PaintLightShaft

	void Defocus(Renderer renderer, Camera camera, ViewFrustum frustum,
		AffineTransform localTransformation, float radius)
		{
		// Locate viewport
		Viewport viewport		= renderer.Viewport;

		// Check if radius is not zero
		float maxRadius = radius * viewport.Height;
		// A circle of confusion under half a pixel is invisible, so the copy and the shader pass
		// are skipped.
		if(maxRadius > 0.5f)
			{
			// Extract bounding corners
			int left = viewport.Width;
			int top = viewport.Height;
			int right = 0;
			int bottom = 0;
			for(int i = 0; i < 4; i ++)
				{
				// Project corner rays
				Ray corner = new Ray(Vector3.Zero, Vector3.Normalize(
					frustum.Unproject(new Vector2((i & 0x1) * 2 - 1, (i >> 1) * 2 - 1))));
				corner.Transform(localTransformation);
				Vector4 position = Vector4.Transform(corner.Origin + corner.Direction,
					camera.ProjectionMatrix);
				// Converts NDC to pixels with the y axis flipped. Example with a viewport width of
				// 800: x_ndc 0 gives 400.
				float x = Functions.Clamp((position.X / position.W + 1f) * 0.5f * viewport.Width,
					0f, viewport.Width);
				float y = Functions.Clamp((1f - position.Y / position.W) * 0.5f * viewport.Height,
					 0f, viewport.Height);

				// Update bounds
				left = Math.Min(left, (int)Math.Floor(x));
				top = Math.Min(top, (int)Math.Floor(y));
				right = Math.Max(right, (int)Math.Ceiling(x));
				bottom = Math.Max(bottom, (int)Math.Ceiling(y));
				} // for

			// Check validity
			if(right > left && bottom > top)
				{
				// Prepare texture
				// Check whether a re-allocation is necessary
				int sourceWidth = right - left;
				int sourceHeight = bottom - top;
				// The texture is rounded up to powers of two. Example: a 300×200 source gives a
				// 512×256 map.
				int width = (int)CeilPow2((uint)sourceWidth);
				int height = (int)CeilPow2((uint)sourceHeight);
				// The texture is reallocated only when it grows. A smaller source reuses the
				// larger map, so the shader gets the stored size, copied into width and height below.
				if(defocusMap_ == null || width > defocusMapWidth_ ||
					height > defocusMapHeight_)
					{
					// Create texture
					defocusMap_ 				= new Map("OnScreenDisplay.DefocusMap",
						AccessMode.WriteOnly, width, height, PixelFormat.A8R8G8B8);
					defocusMapWidth_ 		= width;
					defocusMapHeight_ 	= height;

					// Set the shader
					defocusShader_.SetParameter("ColorMap", defocusMap_);
					} // if

				// Update dimensions
				width 	= defocusMapWidth_;
				height 	= defocusMapHeight_;

				// Draw
				// Select screen texture as source
				renderer.CopyColorBufferTo(defocusMap_, 0, 0, viewport.Left + left,
					viewport.Top + top, right - left, bottom - top);

				// Prepare geometry
				// Unproject viewport boundary
				Segment topLeft = frustum.SegmentThru(new Vector2(-1f, 1f), frustum.Near * 2f);
				Segment topRight = frustum.SegmentThru(new Vector2(1f, 1f), frustum.Near * 2f);
				Segment bottomLeft = frustum.SegmentThru(new Vector2(-1f, -1f), frustum.Near * 2f);
				Segment bottomRight = frustum.SegmentThru(new Vector2(1f, -1f), frustum.Near * 2);

				// Render
				// Set texture coordinates
				defocusShader_.SetParameter("TextureOffset", new Vector2(
					(float)left / (float)viewport.Width,
					(float)top / (float)viewport.Height));
				defocusShader_.SetParameter("TextureScale", new Vector2(
					(float)viewport.Width / (float)width,
					(float)viewport.Height / (float)height));
				defocusShader_.SetParameter("TextureMax", new Vector2(
					(sourceWidth - 0.5f) / width,
					(sourceHeight - 0.5f) / height));

				// Set scale factor which can be subsequently changed by a vertex shader
				// to compute the diameter accurately and tell fragment shaders where
				// to sample it
				defocusShader_.SetParameter("CocScale", new Vector2(
					maxRadius / width,
					maxRadius / height));

				// Draw overlay directly
				renderer.DrawQuad(topLeft.End, topRight.End,
					bottomRight.End, bottomLeft.End,
					camera, false, defocusShader_);
				} // if
			} // if
		} // Defocus

	void PaintOsd(Renderer renderer)
		{
		// Check if geometry is valid
		if(osdGeometry_ != null && OsdVisible)
			{
			// Calculate the main PoI marker
			// Find the next level of interest if necessary
			GameObject poiMarkerObject	= PoiMarkerObject;
			// Infinity doubles as the "on screen, no arrow" flag that ComputePointerLocation
			// returns.
			float poiAngle	= float.PositiveInfinity;
			Vector2 poiPosition			= poiMarkerObject != null ?
				ComputePointerLocation(poiMarkerObject.Position, out poiAngle) :
				Vector2.Zero;
			// Scale to scene units
			poiPosition.X 					= (poiPosition.X + 1) * 0.5f * osdGeometry_.Width;
			poiPosition.Y 					= (1f - poiPosition.Y) * 0.5f * osdGeometry_.Height;

			// Calculate secret markers
			// Find the next level of interest if necessary
			GameObject secretMarkerObject	= SecretMarkerObject;
			float secretAngle	= float.PositiveInfinity;
			Vector2 secretPosition			= secretMarkerObject != null ?
				ComputePointerLocation(secretMarkerObject.Position, out secretAngle) :
				Vector2.Zero;
			// Scale to scene units
			secretPosition.X 						= (secretPosition.X + 1) * 0.5f * osdGeometry_.Width;
			secretPosition.Y 						= (1f - secretPosition.Y) * 0.5f * osdGeometry_.Height;

			// Calculate the fish markers
			// Find the next level of interest if necessary
			GameObject fishMarkerObject	= FishMarkerObject;
			float fishAngle	= float.PositiveInfinity;
			Vector2 fishPosition			= fishMarkerObject != null ?
				ComputePointerLocation(fishMarkerObject.Position, out fishAngle) :
				Vector2.Zero;
			// Scale to scene units
			fishPosition.X 				= (fishPosition.X + 1) * 0.5f * osdGeometry_.Width;
			fishPosition.Y 				= (1f - fishPosition.Y) * 0.5f * osdGeometry_.Height;

			// Calculate artifact markers
			// Find the next level of interest if necessary
			GameObject artifactMarkerObject	= ArtifactMarkerObject;
			float artifactAngle	= float.PositiveInfinity;
			Vector2 artifactPosition			= artifactMarkerObject != null ?
				ComputePointerLocation(artifactMarkerObject.Position, out artifactAngle) :
				Vector2.Zero;
			// Scale to scene units
			artifactPosition.X 					= (artifactPosition.X + 1) * 0.5f * osdGeometry_.Width;
			artifactPosition.Y 					= (1f - artifactPosition.Y) * 0.5f * osdGeometry_.Height;

			// Calculate waypoint markers
			// Find the next level of interest if necessary
			GameObject waypointMarkerObject	= WaypointMarkerObject;
			float waypointAngle	= float.PositiveInfinity;
			Vector2 waypointPosition			= waypointMarkerObject != null ?
				ComputePointerLocation(waypointMarkerObject.Position, out waypointAngle) :
				Vector2.Zero;
			// Scale to scene units
			waypointPosition.X 						= (waypointPosition.X + 1) * 0.5f * osdGeometry_.Width;
			waypointPosition.Y 						= (1f - waypointPosition.Y) * 0.5f * osdGeometry_.Height;

			// Calculate sidequest markers
			// Find the next level of interest if necessary
			GameObject sideQuestMarkerObject	= SideQuestMarkerObject;
			float sideQuestAngle	= float.PositiveInfinity;
			Vector2 sideQuestPosition			= sideQuestMarkerObject != null ?
				ComputePointerLocation(sideQuestMarkerObject.Position, out sideQuestAngle) :
				Vector2.Zero;
			// Scale to scene units
			sideQuestPosition.X 					= (sideQuestPosition.X + 1) * 0.5f * osdGeometry_.Width;
			sideQuestPosition.Y 					= (1f - sideQuestPosition.Y) * 0.5f * osdGeometry_.Height;

			// Calculate the finish markers
			// Find the next level of interest if necessary
			GameObject finishMarkerObject	= FinishMarkerObject;
			float finishAngle	= float.PositiveInfinity;
			Vector2 finishPosition			= finishMarkerObject != null ?
				ComputePointerLocation(finishMarkerObject.Position, out finishAngle) :
				Vector2.Zero;
			// Scale to scene units
			finishPosition.X 					= (finishPosition.X + 1) * 0.5f * osdGeometry_.Width;
			finishPosition.Y 					= (1f - finishPosition.Y) * 0.5f * osdGeometry_.Height;

			// Measure distances
			// Locate player
			GameObject playerObject			= GameWorld.GameObjects.FindByComponentType<PlayerControl>();
			if(playerObject != null)
				{
				// Compute PoI distance
				if(poiMarkerObject != null)
					{
					// Compute distance
					float poiDistance 			= Vector3.Distance(playerObject.Position,
						poiMarkerObject.Position);

					// Check whether PoI marker has a radius
					if(poiMarkerObject.Marker != null)
						poiDistance					= Math.Max(poiDistance - poiMarkerObject.Marker.Radius, 0f);

					// Draw text
					string poiText 				= string.Format("{0:0.0}{1}", poiDistance * distanceUnit_,
						distanceSymbolText_);
					int poiTextWidth			= pointerFont_.GetTextWidth(poiText);
					pointerFont_.Type(poiText,
						(int)Math.Round(poiPosition.X) + (int)pointerTextOffset_.X - poiTextWidth / 2,
						(int)Math.Round(poiPosition.Y) + (int)pointerTextOffset_.Y, poiPointerTextColor_);
					} // if

				// Compute secret distance
				if(secretMarkerObject != null)
					{
					// Compute distance
					float secretDistance 			= Vector3.Distance(playerObject.Position,
						secretMarkerObject.Position);

					// Check whether secret marker has a radius
					if(secretMarkerObject.Marker != null)
						secretDistance							= Math.Max(secretDistance - secretMarkerObject.Marker.Radius, 0f);

					// Draw text
					string secretText 				= string.Format("{0:0.0}{1}", secretDistance * distanceUnit_,
						distanceSymbolText_);
					int secretTextWidth				= pointerFont_.GetTextWidth(secretText);
					pointerFont_.Type(secretText,
						(int)Math.Round(secretPosition.X) + (int)pointerTextOffset_.X - secretTextWidth / 2,
						(int)Math.Round(secretPosition.Y) + (int)pointerTextOffset_.Y,
						secretPointerTextColor_);
					} // if

				// Compute fish marker distance
				if(fishMarkerObject != null)
					{
					// Compute distance
					float fishDistance 			= Vector3.Distance(playerObject.Position,
						fishMarkerObject.Position);

					// Check whether fish marker has a radius
					if(fishMarkerObject.Marker != null)
						fishDistance					= Math.Max(fishDistance - fishMarkerObject.Marker.Radius, 0f);

					// Draw text
					string fishText 				= string.Format("{0:0.0}{1}", fishDistance * distanceUnit_,
						distanceSymbolText_);
					int fishTextWidth				= pointerFont_.GetTextWidth(fishText);
					pointerFont_.Type(fishText,
						(int)Math.Round(fishPosition.X) + (int)pointerTextOffset_.X - fishTextWidth / 2,
						(int)Math.Round(fishPosition.Y) + (int)pointerTextOffset_.Y,
						fishPointerTextColor_);
					} // if

				// Compute artifact distance
				if(artifactMarkerObject != null)
					{
					// Compute distance
					float artifactDistance 		= Vector3.Distance(playerObject.Position,
						artifactMarkerObject.Position);

					// Check whether artifact marker has a radius
					if(artifactMarkerObject.Marker != null)
						artifactDistance					= Math.Max(artifactDistance - artifactMarkerObject.Marker.Radius, 0f);

					// Draw text
					string artifactText 			= string.Format("{0:0.0}{1}", artifactDistance * distanceUnit_,
						distanceSymbolText_);
					int artifactTextWidth			= pointerFont_.GetTextWidth(artifactText);
					pointerFont_.Type(artifactText,
						(int)Math.Round(artifactPosition.X) + (int)pointerTextOffset_.X - artifactTextWidth / 2,
						(int)Math.Round(artifactPosition.Y) + (int)pointerTextOffset_.Y,
						artifactPointerTextColor_);
					} // if

				// Compute waypoint distance
				if(waypointMarkerObject != null)
					{
					// Compute distance
					float waypointDistance 			= Vector3.Distance(playerObject.Position,
						waypointMarkerObject.Position);

					// Check whether waypoint marker has a radius
					if(waypointMarkerObject.Marker != null)
						waypointDistance					= Math.Max(waypointDistance - waypointMarkerObject.Marker.Radius, 0f);

					// Draw text
					string waypointText 			= string.Format("{0:0.0}{1}", waypointDistance * distanceUnit_,
						distanceSymbolText_);
					int waypointTextWidth			= pointerFont_.GetTextWidth(waypointText);
					pointerFont_.Type(waypointText,
						(int)Math.Round(waypointPosition.X) + (int)pointerTextOffset_.X - waypointTextWidth / 2,
						(int)Math.Round(waypointPosition.Y) + (int)pointerTextOffset_.Y,
						waypointPointerTextColor_);
					} // if

				// Compute sidequest distance
				if(sideQuestMarkerObject != null)
					{
					// Compute distance
					float sideQuestDistance 			= Vector3.Distance(playerObject.Position,
						sideQuestMarkerObject.Position);

					// Check whether sidequest marker has a radius
					if(sideQuestMarkerObject.Marker != null)
						sideQuestDistance					= Math.Max(sideQuestDistance - sideQuestMarkerObject.Marker.Radius, 0f);

					// Draw text
					string sideQuestText 			= string.Format("{0:0.0}{1}", sideQuestDistance * distanceUnit_,
						distanceSymbolText_);
					int sideQuestTextWidth			= pointerFont_.GetTextWidth(sideQuestText);
					pointerFont_.Type(sideQuestText,
						(int)Math.Round(sideQuestPosition.X) + (int)pointerTextOffset_.X - sideQuestTextWidth / 2,
						(int)Math.Round(sideQuestPosition.Y) + (int)pointerTextOffset_.Y,
						sideQuestPointerTextColor_);
					} // if

				// Compute finish distance
				if(finishMarkerObject != null)
					{
					// Compute distance
					float finishDistance 			= Vector3.Distance(playerObject.Position,
						finishMarkerObject.Position);

					// Check whether finish marker has a radius
					if(finishMarkerObject.Marker != null)
						finishDistance					= Math.Max(finishDistance - finishMarkerObject.Marker.Radius, 0f);

					// Draw text
					string finishText 			= string.Format("{0:0.0}{1}", finishDistance * distanceUnit_,
						distanceSymbolText_);
					int finishTextWidth			= pointerFont_.GetTextWidth(finishText);
					pointerFont_.Type(finishText,
						(int)Math.Round(finishPosition.X) + (int)pointerTextOffset_.X - finishTextWidth / 2,
						(int)Math.Round(finishPosition.Y) + (int)pointerTextOffset_.Y,
						finishPointerTextColor_);
					} // if
				} // if

			// Apply transformation to markers
			// PoI
			osdGeometry_.Layers[(int)OsdElement.PoiMarkerThrobber].Visible =
				poiMarkerObject != null;
			osdGeometry_.Layers[(int)OsdElement.PoiMarkerThrobber].Transformation =
				AffineTransform.Translation(poiPosition);

			// Secret
			osdGeometry_.Layers[(int)OsdElement.SecretPointerThrobber].Visible =
				secretMarkerObject != null;
			osdGeometry_.Layers[(int)OsdElement.SecretPointerThrobber].
				Transformation = AffineTransform.Translation(secretPosition);

			// Fish
			osdGeometry_.Layers[(int)OsdElement.FishPointerThrobber].Visible =
				fishMarkerObject != null;
			osdGeometry_.Layers[(int)OsdElement.FishPointerThrobber].
				Transformation = AffineTransform.Translation(fishPosition);

			// Artifact
			osdGeometry_.Layers[(int)OsdElement.ArtifactPointerThrobber].Visible =
				artifactMarkerObject != null;
			osdGeometry_.Layers[(int)OsdElement.ArtifactPointerThrobber].
				Transformation = AffineTransform.Translation(artifactPosition);

			// Waypoint
			osdGeometry_.Layers[(int)OsdElement.WaypointPointerThrobber].Visible =
				waypointMarkerObject != null;
			osdGeometry_.Layers[(int)OsdElement.WaypointPointerThrobber].
				Transformation = AffineTransform.Translation(waypointPosition);

			// SideQuest
			osdGeometry_.Layers[(int)OsdElement.SideQuestPointerThrobber].Visible =
				sideQuestMarkerObject != null;
			osdGeometry_.Layers[(int)OsdElement.SideQuestPointerThrobber].
				Transformation = AffineTransform.Translation(sideQuestPosition);

			// Finish
			osdGeometry_.Layers[(int)OsdElement.FinishPointerThrobber].Visible =
				finishMarkerObject != null;
			osdGeometry_.Layers[(int)OsdElement.FinishPointerThrobber].
				Transformation = AffineTransform.Translation(finishPosition);

			// Apply transformation to pointers
			// PoI
			osdGeometry_.Layers[(int)OsdElement.PoiMarker].Visible = poiMarkerObject != null &&
				!float.IsInfinity(poiAngle);
			osdGeometry_.Layers[(int)OsdElement.PoiMarker].
				Transformation = float.IsInfinity(poiAngle) ? AffineTransform.Translation(poiPosition) :
				new AffineTransform(Matrix3.Rotation(Axis.Z, poiAngle), poiPosition);

			// Secret
			osdGeometry_.Layers[(int)OsdElement.SecretPointer].Visible = secretMarkerObject != null &&
				!float.IsInfinity(secretAngle);
			osdGeometry_.Layers[(int)OsdElement.SecretPointer].
				Transformation = float.IsInfinity(secretAngle) ?
				AffineTransform.Translation(secretPosition) :
				new AffineTransform(Matrix3.Rotation(Axis.Z, secretAngle), secretPosition);

			// Fish
			osdGeometry_.Layers[(int)OsdElement.FishPointer].Visible = fishMarkerObject != null &&
				!float.IsInfinity(fishAngle);
			osdGeometry_.Layers[(int)OsdElement.FishPointer].
				Transformation = float.IsInfinity(fishAngle) ?
				AffineTransform.Translation(fishPosition) :
				new AffineTransform(Matrix3.Rotation(Axis.Z, fishAngle), fishPosition);

			// Artifact
			osdGeometry_.Layers[(int)OsdElement.ArtifactPointer].Visible = artifactMarkerObject != null &&
				!float.IsInfinity(artifactAngle);
			osdGeometry_.Layers[(int)OsdElement.ArtifactPointer].
				Transformation = float.IsInfinity(artifactAngle) ?
				AffineTransform.Translation(artifactPosition) :
				new AffineTransform(Matrix3.Rotation(Axis.Z, artifactAngle), artifactPosition);

			// Waypoint
			osdGeometry_.Layers[(int)OsdElement.WaypointPointer].Visible = waypointMarkerObject != null &&
				!float.IsInfinity(waypointAngle);
			osdGeometry_.Layers[(int)OsdElement.WaypointPointer].
				Transformation = float.IsInfinity(waypointAngle) ?
				AffineTransform.Translation(waypointPosition) :
				new AffineTransform(Matrix3.Rotation(Axis.Z, waypointAngle), waypointPosition);

			// SideQuest
			osdGeometry_.Layers[(int)OsdElement.SideQuestPointer].Visible = sideQuestMarkerObject != null &&
				!float.IsInfinity(sideQuestAngle);
			osdGeometry_.Layers[(int)OsdElement.SideQuestPointer].
				Transformation = float.IsInfinity(sideQuestAngle) ?
				AffineTransform.Translation(sideQuestPosition) :
				new AffineTransform(Matrix3.Rotation(Axis.Z, sideQuestAngle), sideQuestPosition);

			// Finish
			osdGeometry_.Layers[(int)OsdElement.FinishPointer].Visible = finishMarkerObject != null &&
				!float.IsInfinity(finishAngle);
			osdGeometry_.Layers[(int)OsdElement.FinishPointer].
				Transformation = float.IsInfinity(finishAngle) ?
				AffineTransform.Translation(finishPosition) :
				new AffineTransform(Matrix3.Rotation(Axis.Z, finishAngle), finishPosition);

			// Update PoI name
			// Check PoI visibility
			string episodeName				= CurrentSecretNameId;
			// A secret name takes precedence over the PoI name. The PoiName layer shows only for a
			// secret.
			string levelName					= string.IsNullOrEmpty(episodeName) ?
				CurrentPoiNameId : episodeName;
			osdGeometry_.Layers[(int)OsdElement.EpisodeName].Visible =
				!string.IsNullOrEmpty(levelName);
			osdGeometry_.Layers[(int)OsdElement.PoiName].Visible =
				!string.IsNullOrEmpty(episodeName);
			osdGeometry_.Layers[(int)OsdElement.PhotoFrame].Visible =
				PhotoFrameVisible;

			// Draw geometry
			renderer.DrawGeometry(osdGeometry_, AffineTransform.Identity,
				osdGeometry_.ProjectionMatrix, material_);

			// PoI name
			if(!string.IsNullOrEmpty(levelName))
				{
				// Draw text
				string text 							= Project.StringTable.GetValue(levelName);
				GeometryLayer layer				= osdGeometry_.Layers[(int)OsdElement.EpisodeName];
				// Save glyph origin
				GlyphOrigin glyphOrigin		= textFont_.GlyphOrigin;

				// Measure text in object coordinates
				textFont_.GlyphOrigin = GlyphOrigin.BaselineLeft;
				int width;
				int height;
				textFont_.GetTextSize(text, out width, out height);
				textFont_.Type(text,
					(layer.Left + layer.Right - (int)poiFrameShadow_.X - width) / 2,
					(layer.Top + layer.Bottom - (int)poiFrameShadow_.Y - height) / 2,
					poiNameColor_);

				// Restore glyph origin
				textFont_.GlyphOrigin	= glyphOrigin;
				} // if

			// Draw photo count
			StillCamera camera 	= GameWorld.GameObjects.FindComponentByType<StillCamera>();
			if(camera != null)
				{
				// Draw text
				GeometryLayer layer		= osdGeometry_.Layers[(int)OsdElement.PhotoCounter];
				string photoCount			= camera.PhotoCount.ToString();
				scoreFont_.Type(photoCount,
					layer.Left + (int)photoCounterOffset_.X,
					layer.Top + (int)photoCounterOffset_.Y,
					photoCounterColor_);
				} // if
			LevelManager levelManager	= Siblings.TryGetItemOfType<LevelManager>();
			if(levelManager != null)
				{
				// Draw text
				GeometryLayer layer		= osdGeometry_.Layers[(int)OsdElement.Score];
				string score					= levelManager.Score.ToString();
				scoreFont_.Type(score,
					layer.Left + (int)scoreOffset_.X,
					layer.Top + (int)scoreOffset_.Y,
					scoreColor_);
				} // if

			// Draw photo
			if(PhotoFrameVisible && lastShotMap_ != null)
				{
				// Locate photo frame
				GeometryLayer layer	= osdGeometry_.Layers[(int)OsdElement.PhotoFrame];

				// Compute frame corners in player's perspective
				int left 	= layer.Left + (int)photoOffset_.X;
				int top 	= layer.Top + (int)photoOffset_.Y;
				int right 	= left + (int)photoSize_;
				// The photo keeps a 3:2 aspect: 305 wide gives about 203 high. The texture
				// coordinates use v from 1/3 to 1, the matching band of the shot map.
				int bottom 	= top + (int)photoSize_ * 2 / 3;
				// Compute corners in frustum coordinates
				renderer.DrawQuad(new Vector3((float)left / osdGeometry_.Width * 2f - 1f,
					1f - 2f * ((float)top / osdGeometry_.Height), 0f),
					new Vector3((float)right / osdGeometry_.Width * 2f - 1f,
					1f - 2f * ((float)top / osdGeometry_.Height), 0f),
					new Vector3((float)right / osdGeometry_.Width * 2f - 1f,
					1f - 2f * ((float)bottom / osdGeometry_.Height), 0f),
					new Vector3((float)left / osdGeometry_.Width * 2f - 1f,
					1f - 2f * ((float)bottom / osdGeometry_.Height), 0f),
					new Vector2(0f, 1f), new Vector2(1f, 1f),
					new Vector2(1f, 1f / 3f), new Vector2(0f, 1f / 3f),
					null, false, Color4.White, lastShotMap_,
					BlendMode.Unknown);
				} // if
			} // if
		} // PaintOsd

	void PaintMessenger(Renderer renderer)
		{
		// Check if geometry is valid
		if(messengerGeometry_ != null && MessageVisible)
			{
			renderer.DrawGeometry(messengerGeometry_, AffineTransform.Identity,
				messengerGeometry_.ProjectionMatrix, material_);
			} // if
		} // PaintMessenger

	void PaintTasks(Renderer renderer)
		{
		// Check if geometry is valid
		LevelManager levelManager	= Siblings.TryGetItemOfType<LevelManager>();
		if(levelManager != null && taskGeometry_ != null && taskNames_ != null &&
			globalTaskNames_ != null && TasksVisible)
			{
			// Check if tasks are secret
			bool secretTask = levelManager.ActiveTasks == levelManager.ActiveSecretTasks;

			// Hide all possible tasks
			taskGeometry_.Layers[(int)TaskElement.TaskPiece].Visible = false;
			// Hide global tasks
			for(int i = 0; i < globalTaskNames_.Count; i ++)
				taskGeometry_.Layers[taskGeometry_.Layers.Count - globalTaskNames_.Count + i].Visible = false;

			// Display tasks
			int index = 0;
			foreach(LevelTask levelTask in levelManager.IncompleteActiveTasks)
				{
				// Adjust visibility of star ratings
				// Compute horizontal offset
				int distance = taskGeometry_.Layers[(int)TaskElement.OneStar].X -
					taskGeometry_.Layers[(int)TaskElement.NoStar].X;
				// Tasks are centred by difficulty. Each missing star out of five shifts the row by
				// half a star spacing.
				int width = Math.Max(5 - levelTask.Difficulty, 0) * distance / 2;
				// Update transformation
				AffineTransform transformation = AffineTransform.Translation(new Vector3(width, 0f, 0f));
				for(int i = (int)TaskElement.NoStar; i <= (int)TaskElement.FourStars; i ++)
					{
					taskGeometry_.Layers[i].Transformation = transformation;
					taskGeometry_.Layers[i].Visible = !secretTask &&
						levelTask.Difficulty >= i - (int)TaskElement.NoStar + 1;
					} // for
				taskGeometry_.Layers[(int)TaskElement.Pointer].Visible = secretTask;
				taskGeometry_.Layers[(int)TaskElement.TaskUnknown].Visible = false;

				// Find instrument to display
				bool taskVisible = false;
				string[] names = levelTask.PrefabNames;
				for(int i = 0; i < taskNames_.Count; i ++)
					{
					// Check if names match
					bool match = false;
					// Names are compared in order. This works because both sides' arrays are
					// sorted by Load (the image names) and presumably by the caller (the prefab
					// names). A null image-name array would throw on Length.
					if(names != null && names.Length == taskNames_[i].Length)
						{
						// Assume match
						match = true;
						// Iterate through all names
						for(int j = 0; j < names.Length; j ++)
							{
							// Check if name differs
							if(names[j] != taskNames_[i][j])
								{
								match = false;
								break;
								} // if
							} // for
						} // if

					// Update visibility
					taskGeometry_.Layers[taskGeometry_.Layers.Count - taskNames_.Count - globalTaskNames_.Count + i].
						Visible	= match;
					if(match)
						taskVisible = true;
					} // for

				// Draw geometry
				AffineTransform localTransformation = new AffineTransform(
					Matrix3.Identity, new Vector3(-taskDistanceX_ * index, 0f, 0f));
				renderer.DrawGeometry(taskGeometry_, localTransformation,
					taskGeometry_.ProjectionMatrix, material_);
				index ++;

				// Draw task description if the fish is unlisted
				if(!taskVisible)
					{
					// Construct full name ID
					string namesText = '[' + Converter.StringTableToInvariantString(names) + ']';

					// Type full name ID
					textFont_.Type(namesText,
						taskGeometry_.Layers[(int)TaskElement.TaskUnknown].Left - 20,
						taskGeometry_.Layers[(int)TaskElement.TaskUnknown].Top - 20,
						Color4.White);
					} // if
				} // foreach

			// Hide all instruments
			for(int i = (int)TaskElement.NoStar; i <= (int)TaskElement.FourStars; i ++)
				{
				taskGeometry_.Layers[i].Transformation = AffineTransform.Identity;
				taskGeometry_.Layers[i].Visible = false;
				} // for
			taskGeometry_.Layers[(int)TaskElement.Pointer].Visible = false;
			taskGeometry_.Layers[(int)TaskElement.TaskUnknown].Visible = false;

			// Hide all task instruments
			for(int i = 0; i < taskNames_.Count; i ++)
				{
				taskGeometry_.Layers[taskGeometry_.Layers.Count - taskNames_.Count - globalTaskNames_.Count + i].
					Visible	= false;
				} // for

			// Draw completed global task
			if(lastGlobalTask_ != null)
				{
				// Show piece indicator if the task has several parts
				taskGeometry_.Layers[(int)TaskElement.TaskPiece].Visible =
					lastGlobalTask_.NumberOfParts > 1;

				// Find instrument to display
				bool taskVisible = false;
				string[] names = lastGlobalTask_.PrefabNames;
				for(int i = 0; i < globalTaskNames_.Count; i ++)
					{
					// Check if names match
					bool match = false;
					if(names != null && names.Length == globalTaskNames_[i].Length)
						{
						// Assume match
						match = true;
						// Iterate through all names
						for(int j = 0; j < names.Length; j ++)
							{
							// Check if name differs
							if(names[j] != globalTaskNames_[i][j])
								{
								match = false;
								break;
								} // if
							} // for
						} // if

					// Update visibility
					taskGeometry_.Layers[taskGeometry_.Layers.Count - globalTaskNames_.Count + i].
						Visible	= match;
					if(match)
						taskVisible = true;
					} // for

				// Draw geometry
				renderer.DrawGeometry(taskGeometry_, AffineTransform.Identity,
					taskGeometry_.ProjectionMatrix, material_);

				// Draw task description if the fish is unlisted
				if(!taskVisible)
					{
					// Construct full name ID
					string namesText = '[' + Converter.StringTableToInvariantString(names) + ']';

					// Type full name ID
					textFont_.Type(namesText,
						taskGeometry_.Layers[(int)TaskElement.TaskPiece].Left - 20,
						taskGeometry_.Layers[(int)TaskElement.TaskPiece].Top - 20,
						Color4.White);
					} // if
				// Hide
				taskGeometry_.Layers[(int)TaskElement.TaskPiece].Visible = false;

				// Hide all global task instruments
				for(int i = 0; i < globalTaskNames_.Count; i ++)
					taskGeometry_.Layers[taskGeometry_.Layers.Count - globalTaskNames_.Count + i].Visible = false;

				// Type progress
				if(lastGlobalTask_.NumberOfParts > 1)
					{
					// Compose progress text
					string progress = string.Format("{0}/{1}", lastGlobalTask_.PhotoCount,
						lastGlobalTask_.NumberOfParts);

					// Draw task progress indicator
					textFont_.Type(progress,
						taskGeometry_.Layers[(int)TaskElement.TaskPiece].Left +
						(int)pieceTextOffset_.X,
						taskGeometry_.Layers[(int)TaskElement.TaskPiece].Top +
						(int)pieceTextOffset_.Y,
						pieceTextColor_);
					} // if
				} // if
			} // if
		} // PaintTasks

	void PaintViewfinder(Renderer renderer, Camera camera)
		{
		// Check preconditions
		GameObject player = GameWorld.GameObjects.FindByComponentType<StillCamera>();
		if(player != null && viewfinderGeometry_ != null && ViewfinderVisible)
			{
			// Draw OSD
			renderer.DrawGeometry(viewfinderGeometry_, AffineTransform.Identity,
				viewfinderGeometry_.ProjectionMatrix, material_);
			} // if
		} // PaintViewfinder

	void PaintPerkMenu(Renderer renderer)
		{
		// Check validity
		if(perkMenuGeometry_ != null && PerkMenuAccessible)
			{
			// Check if perk menu or indicator is currently visible
			if(PerkMenuVisible || (GameWorld.Time >= perkActivationTime_ &&
				GameWorld.Time <= perkActivationTime_ + perkBlinkingDuration_))
				{
				// Update price
				// Find the type of perk
				int perk					= PerkMenuItemIndex;
				// Check if perk is available
				int price					= PerkMenuVisible && IsPerkAvailable(perk) ?
					GetPerkPrice(perk) : 0;
				// Cache the price
				string priceString 		= price > 0 ? price.ToString() : null;
				// Cache advance width
				int advanceWidth			= priceString != null ? textFont_.GetTextWidth(priceString) : 0;
				// Cache opacity
				float opacity				= CanUsePerk(perk) ? 1f : perkMenuItemDisabledOpacity_;
				// Cache perk name
				string perkName 			= price > 0 ? GetPerkName(perk) : null;

				// Draw perk menu
				// Cache layer
				GeometryLayer layer	= perkMenuGeometry_.Layers[(int)PerkMenuElement.Frame];
				// Hide price indicator if necessary
				perkMenuGeometry_.Layers[(int)PerkMenuElement.PriceFrame].Visible = priceString != null;
				// Update indicator opacity unconditionally since it is only
				// visible at the very time
				perkMenuGeometry_.Layers[(int)PerkMenuElement.PriceFrame].Opacity = opacity;
				// Locate it properly
				perkMenuGeometry_.Layers[(int)PerkMenuElement.PriceFrame].SetLocation(
					layer.Left + (int)perkPriceOffset_.X + advanceWidth,
					layer.Top + (int)perkPriceOffset_.Y - textFont_.LineHeight / 2);
				// Draw the menu
				renderer.DrawGeometry(perkMenuGeometry_, AffineTransform.Identity,
					perkMenuGeometry_.ProjectionMatrix, material_);

				// Draw perk price
				// Check if price is valid
				if(priceString != null)
					{
					// Type text
					textFont_.Type(priceString, layer.Left + (int)perkPriceOffset_.X,
						layer.Top + (int)perkPriceOffset_.Y,
						new Color4(perkPriceColor_, opacity));
					} // if

				// Draw perk name
				// Check if perk name is valid
				if(perkName != null)
					{
					// Type text
					textFont_.Type(perkName, layer.Left + (int)perkNameOffset_.X,
						layer.Top + (int)perkNameOffset_.Y,
						new Color4(perkNameColor_, opacity));
					} // if
				} // if
			} // if
		} // PaintPerkMenu

	bool IsPerkAvailable(int index)
		{
		// Check preconditions
		PerkManager perkManager = Siblings.TryGetItemOfType<PerkManager>();
		if(perkManager != null)
			{
			// Return resulting value
			// Decide which perk to test
			switch((PerkMenuItem)index)
				{
				case PerkMenuItem.Autofocus:
					return perkManager.AutofocusAvailable;
				case PerkMenuItem.FindFish:
					return perkManager.FindFishAvailable;
				case PerkMenuItem.FindArtifact:
					return perkManager.FindArtifactAvailable;
				case PerkMenuItem.FindSecret:
					return perkManager.FindSecretAvailable;
				case PerkMenuItem.ExtraPhotos:
					return perkManager.ExtraPhotosAvailable;
				case PerkMenuItem.ExtraAir:
					return perkManager.ExtraAirAvailable;
				} // switch
			} // if
		return false;
		} // IsPerkAvailable

	bool CanUsePerk(int index)
		{
		// Check preconditions
		PerkManager perkManager = Siblings.TryGetItemOfType<PerkManager>();
		if(perkManager != null)
			{
			// Return resulting value
			// Decide which perk to test
			switch((PerkMenuItem)index)
				{
				case PerkMenuItem.Autofocus:
					return perkManager.CanUseAutofocus;
				case PerkMenuItem.FindFish:
					return perkManager.CanUseFindFish;
				case PerkMenuItem.FindArtifact:
					return perkManager.CanUseFindArtifact;
				case PerkMenuItem.FindSecret:
					return perkManager.CanUseFindSecret;
				case PerkMenuItem.ExtraPhotos:
					return perkManager.CanUseExtraPhotos;
				case PerkMenuItem.ExtraAir:
					return perkManager.CanUseExtraAir;
				} // switch
			} // if
		return false;
		} // CanUsePerk

	int GetPerkPrice(int index)
		{
		// Check preconditions
		PerkManager perkManager = Siblings.TryGetItemOfType<PerkManager>();
		if(perkManager != null)
			{
			// Return resulting value
			// Decide which perk to test
			switch((PerkMenuItem)index)
				{
				case PerkMenuItem.Autofocus:
					return perkManager.AutofocusPrice;
				case PerkMenuItem.FindFish:
					return perkManager.FindFishPrice;
				case PerkMenuItem.FindArtifact:
					return perkManager.FindArtifactPrice;
				case PerkMenuItem.FindSecret:
					return perkManager.FindSecretPrice;
				case PerkMenuItem.ExtraPhotos:
					return perkManager.ExtraPhotosPrice;
				case PerkMenuItem.ExtraAir:
					return perkManager.ExtraAirPrice;
				} // switch
			} // if
		return 0;
		} // GetPerkPrice

	void UsePerk(int index)
		{
		// Check preconditions
		PerkManager perkManager = Siblings.TryGetItemOfType<PerkManager>();
		if(perkManager != null)
			{
			// Process request
			switch((PerkMenuItem)index)
				{
				// Decide which perk to use
				case PerkMenuItem.Autofocus:
					perkManager.UseAutofocus();
					break;
				case PerkMenuItem.FindFish:
					perkManager.UseFindFish();
					break;
				case PerkMenuItem.FindArtifact:
					perkManager.UseFindArtifact();
					break;
				case PerkMenuItem.FindSecret:
					perkManager.UseFindSecret();
					break;
				case PerkMenuItem.ExtraPhotos:
					perkManager.UseExtraPhotos();
					break;
				case PerkMenuItem.ExtraAir:
					perkManager.UseExtraAir();
					break;
				} // switch
			} // if
		} // UsePerk

	string GetPerkName(int index)
		{
		// Return resulting value
		switch((PerkMenuItem)index)
			{
			case PerkMenuItem.Autofocus:
				return Project.StringTable.GetValue("perk_autofocus");
			case PerkMenuItem.FindFish:
				return Project.StringTable.GetValue("perk_find_fish");
			case PerkMenuItem.FindArtifact:
				return Project.StringTable.GetValue("perk_find_artifact");
			case PerkMenuItem.FindSecret:
				return Project.StringTable.GetValue("perk_find_secret");
			case PerkMenuItem.ExtraPhotos:
				return Project.StringTable.GetValue("perk_extra_photos");
			case PerkMenuItem.ExtraAir:
				return Project.StringTable.GetValue("perk_extra_air");
			default:
				return null;
			} // switch
		} // GetPerkName

	void CheckLevelLimits(float time)
		{
		// Check preconditions
		if(levelLimitsMessageEnabled_ && !string.IsNullOrEmpty(levelLimitsMessageId_) &&
			time - lastLimitsWarningMessageTime_ > limitsWarningMessagePeriod_ &&
			GameWorld != null)
			{
			// Locate level manager
			LevelManager levelManager = Siblings.TryGetItemOfType<LevelManager>();
			// Locate player
			GameObject player = GameWorld.GameObjects.FindByComponentType<PlayerControl>();
			if(levelManager != null && player != null)
				{
				// Acquire character position
				Vector3 playerPosition 	= player.Position;

				// Compute search box
				AxisAlignedBox limits = levelManager.Bounds;
				// The box shrinks by the warning distance on X and Z only. Min and Max reorder it,
				// so a level narrower than 40 units collapses rather than inverting.
				limits.Minimum += new Vector3(levelLimitsWarningDistance_, 0f,
					levelLimitsWarningDistance_);
				limits.Maximum -= new Vector3(levelLimitsWarningDistance_, 0f,
					levelLimitsWarningDistance_);
				Vector3 minimum = Vector3.Min(limits.Minimum, limits.Maximum);
				Vector3 maximum = Vector3.Max(limits.Minimum, limits.Maximum);

				// Check if player violated limits
				if(playerPosition.X < minimum.X || playerPosition.Z < minimum.Z ||
					playerPosition.X > maximum.X || playerPosition.Z > maximum.Z)
					{
					// Show warning
					lastLimitsWarningMessageTime_ = time;
					DisplayMessage(levelLimitsMessageId_);
					} // if
				} // if
			} // if
		} // CheckLevelLimits

	/// <summary>
	/// Returns a pointer position in NDC within ±pointerArea_. angle stays +∞ while the target is
	/// on-screen inside the area. Otherwise it is the screen-space direction, measured from +Y
	/// toward +X.
	/// </summary>
	Vector2 ComputePointerLocation(Vector3 position, out float angle)
		{
		// Set default angle
		angle = float.PositiveInfinity;

		// Compute the projection
		// Compute vector relative to observer
		Vector3 viewPosition 	= Vector3.Transform(position,
			GameWorld.Camera.ViewTransformation);

		// Normalize depth so that it is never zero
		if(Math.Abs(viewPosition.Z) < 1e-5f)
			viewPosition.Z = 1e-5f * Math.Sign(viewPosition.Z);

		// Project it to frustum
		Vector2 projection 		= GameWorld.Camera.Frustum.Project(viewPosition);

		// Flip if player is looking at the opposite side
		if(viewPosition.Z < 0f)
			projection = -projection;

		// Compute angle if out of limits
		if(viewPosition.Z < 0f || Math.Abs(projection.X) > pointerArea_.X ||
			Math.Abs(projection.Y) > pointerArea_.Y)
			angle = (float)Math.Atan2(projection.X, projection.Y);

		// Adjust projection into limits
		// Push to the vertical limit if behind the observer
		if(viewPosition.Z < 0f)
			{
			// Adjust vertically
			projection.X *= Math.Sign(projection.Y) * pointerArea_.Y / projection.Y;
			projection.Y = Math.Sign(projection.Y) * pointerArea_.Y;
			} // if

		// Check if we are beside frustum
		if(Math.Abs(projection.X) > pointerArea_.X)
			{
			// Adjust horizontally
			projection.Y *= Math.Sign(projection.X) * pointerArea_.X / projection.X;
			projection.X = Math.Sign(projection.X) * pointerArea_.X;
			} // if

		// Check if we are above or below frustum
		if(Math.Abs(projection.Y) > pointerArea_.Y)
			{
			// Adjust vertically
			projection.X *= Math.Sign(projection.Y) * pointerArea_.Y / projection.Y;
			projection.Y = Math.Sign(projection.Y) * pointerArea_.Y;
			} // if

		// Completely clip beyond limits
		projection.X = Functions.Clamp(projection.X, -pointerArea_.X, pointerArea_.X);
		projection.Y = Functions.Clamp(projection.Y, -pointerArea_.Y, pointerArea_.Y);

		// Return resulting value
		return projection;
		} // ComputePointerLocation

	static uint CeilPow2(uint x)
		{
		// Smears the highest set bit into every lower bit, then adds one. Example: 300 gives 299,
		// then 511, then 512. Exact powers return themselves because of the initial decrement. An
		// input of 0 wraps to 0xFFFFFFFF and returns 0.
		x --;
		x |= x >> 1;
		x |= x >> 2;
		x |= x >> 4;
		x |= x >> 8;
		x |= x >> 16;
		return ++ x;
		} // CeilPow2

	static float Blink(float a, float b, float frequency, float time)
		{
		// The +π/2 phase makes the blink start at b, the full value, at time 0. The value
		// oscillates between a and b at the given Hz.
		return Functions.Lerp(a, b, 0.5f + (float)Math.Sin(time * frequency * TwoPi + PiOverTwo) * 0.5f);
		} // Blink

	static float BlinkPhaseShifted(float a, float b, float frequency, float time)
		{
		// The -π/2 phase starts at a, the minimum, at time 0.
		return Functions.Lerp(a, b, 0.5f + (float)Math.Sin(time * frequency * TwoPi - PiOverTwo) * 0.5f);
		} // BlinkPhaseShifted
	#endregion

	#region Static Variables
	static readonly Vector2 pointerArea_;
	static readonly Color4 poiNameColor_;
	static readonly Vector2 poiFrameShadow_;
	static readonly Color4 poiPointerTextColor_;
	static readonly Color4 secretPointerTextColor_;
	static readonly Color4 fishPointerTextColor_;
	static readonly Color4 artifactPointerTextColor_;
	static readonly Color4 waypointPointerTextColor_;
	static readonly Color4 sideQuestPointerTextColor_;
	static readonly Color4 finishPointerTextColor_;
	static readonly Vector2 pointerTextOffset_;
	static readonly string distanceSymbolId_;
	static readonly string distanceUnitId_;
	static readonly Vector2 photoCounterOffset_;
	static readonly Color4 photoCounterColor_;
	static readonly Vector2 scoreOffset_;
	static readonly Color4 scoreColor_;
	static readonly string textFontPath_;
	static readonly string scoreFontPath_;
	static readonly string pointerFontPath_;
	static readonly string defocusShaderPath_;
	static readonly Vector2 photoOffset_;
	static readonly Vector2 messageFrame_;
	static readonly Color4 messageColor_;
	static readonly Vector2 pieceTextOffset_;
	static readonly Color4 pieceTextColor_;
	static readonly Vector2 perkMenuItemShadow_;
	static readonly Color3 perkPriceColor_;
	static readonly Vector2 perkPriceOffset_;
	static readonly Color3 perkNameColor_;
	static readonly Vector2 perkNameOffset_;
	static readonly string perkOpenSoundPath_;
	static readonly string perkCloseSoundPath_;
	static readonly string perkSelectSoundPath_;
	static readonly string perkScrollSoundPath_;
	static readonly string perkUnavailableSoundPath_;
	static readonly string alertSoundPath_;
	static readonly string taskCompleteSoundPath_;
	static readonly string taskFailSoundPath_;
	#endregion

	#region Constants
	const float TwoPi = 6.2831855f;
	const float PiOverTwo = 1.5707964f;
	const float zoomIndicatorRange_ = 64f;
	const float focusIndicatorRange_ = 402f;
	const float oxygenMeterBlinkingOpacityMin_ = 0.25f;
	const float oxygenMeterBlinkingFrequency_ = 4f;
	const float cylinderFillUpSpeed_ = 1f;
	const float autoFocusDisabledOpacity_ = 0.25f;
	const float flashBlinkingFrequency_ = 4f;
	const float flashChargingOpacity_ = 0.333f;
	const float textFontSize_ = 20f;
	const float scoreFontSize_ = 28f;
	const float pointerFontSize_ = 16f;
	const float flashDuration_ = 0.25f;
	const float photoFrameDuration_ = 3f;
	const float photoSize_ = 305f;
	const float lastGlobalTaskDuration_ = 3f;
	const int taskDistanceX_ = 125;
	/// <summary>
	/// The menu geometry is indexed with three layers per item, so this count must match
	/// PerkMenuItem and the perk layers in PerkMenuElement.
	/// </summary>
	const int nPerkMenuItems_ = 6;
	const float perkMenuRotationSpeed_ = TwoPi * 1.5f;
	const float perkBlinkingOpacityMin_ = 0.25f;
	const float perkBlinkingFrequency_ = 4f;
	const float perkBlinkingDuration_ = 1f;
	const float perkMenuItemDisabledOpacity_ = 0.25f;
	const float cylinderPressureWarningLevel_ = 0.2f;
	const float levelLimitsWarningDistance_ = 20f;
	const float limitsWarningMessagePeriod_ = 60f;
	#endregion

	#region Instance Variables
	string imagePath_ = @"interface\osd.psd";
	RenderableFont textFont_;
	RenderableFont scoreFont_;
	RenderableFont pointerFont_;
	Shader defocusShader_;
	Map defocusMap_;
	int defocusMapWidth_;
	int defocusMapHeight_;
	Material material_;
	LayeredGeometry osdGeometry_;
	LayeredGeometry messengerGeometry_;
	LayeredGeometry taskGeometry_;
	List<string[]> taskNames_;
	List<string[]> globalTaskNames_;
	LayeredGeometry viewfinderGeometry_;
	LayeredGeometry perkMenuGeometry_;
	bool perkMenuVisible_;
	int perkMenuItemIndex_;
	float perkMenuAngle_;
	Map lastShotMap_;
	/// <summary>
	/// +∞ keeps the blink window closed before any activation.
	/// </summary>
	float perkActivationTime_						= float.PositiveInfinity;
	float lastShotTime_ 		= float.PositiveInfinity;
	LevelTask lastGlobalTask_;
	float lastGlobalTaskTime_ = float.PositiveInfinity;
	float distanceUnit_							= 1f;
	GameObject secretMarker_;
	GameObject fishMarker_;
	GameObject artifactMarker_;
	GameObject waypointMarker_;
	GameObject sideQuestMarker_;
	GameObject finishMarker_;
	float cylinderPressureLevel_ 		= 1f;
	string levelLimitsMessageId_		= "level_limits_warning_renee";
	bool levelLimitsMessageEnabled_				= true;
	float lastLimitsWarningMessageTime_ = float.NegativeInfinity;
	string distanceSymbolText_;
	Queue<string> messages_ 			= new Queue<string>();
	PriorityQueue<string> delayedMessages_ = new PriorityQueue<string>();
	List<IScreenEffect> effects_ 	= new List<IScreenEffect>();
	Voice alertVoice_;
	#endregion
	}
}
