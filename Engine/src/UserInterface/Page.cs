using System;
using System.ComponentModel;
using Engine;
using Engine.FileSystem;
using Engine.Framework;
using Engine.Generics;
using Engine.Graphics;
using Engine.Input;
using Engine.Math;
using Engine.UserInterface;

namespace Engine.UserInterface
{
	/// <summary>
	/// Page of a user interface menu.
	/// </summary>
	public class Page : IDisposable
	{
		#region Types
		/// <summary>
		/// Collection of widgets.
		/// </summary>
		[Browsable( false )]
		public sealed class WidgetCollection : OrderedCollection<Widget>
		{
			/// <summary>
			/// Initializes a new instance of the WidgetCollection class.
			/// </summary>
			public WidgetCollection()
			{
			}
		}
		#endregion

		#region Constructors
		/// <summary>
		/// Initializes a new instance of the Page class using the project's
		/// reference resolution.
		/// </summary>
		public Page()
		{
			// A new page starts at the project's reference resolution, until a size or background
			// geometry replaces it.
			this.width_ = Project.Configuration.ReferenceWidth;
			this.height_ = Project.Configuration.ReferenceHeight;
		}
		#endregion

		#region Properties
		/// <summary>
		/// Gets or sets the width of the menu page when no background is set,
		/// otherwise gets or sets the menu background geometry's width.
		/// </summary>
		public int Width
		{
			get
			{
				if( this.geometry_ != null )
					return this.geometry_.Width;
				else
					return this.width_;
			}
			set
			{
				// Negative sizes are clamped to 0. width_ is also kept while a geometry is set,
				// and the getter reports the geometry's width instead.
				this.width_ = System.Math.Max( value, 0 );
				if( this.geometry_ != null )
					this.geometry_.Width = this.width_;
			}
		}

		/// <summary>
		/// Gets or sets the height of the menu page when no background is set,
		/// otherwise gets or sets the menu background geometry's height.
		/// </summary>
		public int Height
		{
			get
			{
				if( this.geometry_ != null )
					return this.geometry_.Height;
				else
					return this.height_;
			}
			set
			{
				// Negative sizes are clamped to 0, with the same handling as Width.
				this.height_ = System.Math.Max( value, 0 );
				if( this.geometry_ != null )
					this.geometry_.Height = this.height_;
			}
		}

		/// <summary>
		/// Gets the mouse x coordinate in user interface coordinates.
		/// </summary>
		[Browsable( false )]
		public int MouseX
		{
			get
			{
				// Maps the normalized axis from -1..1 onto 0..Width. For example, with Width 800 a
				// value of 0.5 gives (0.25 + 0.5) * 800 = 600, and 0 gives the centre, 400.
				return (int)System.Math.Round(
					( InputHandler.GetMouseAxisAbsoluteNormalized( Axis.X ) * 0.5f + 0.5f ) * this.Width );
			}
		}

		/// <summary>
		/// Gets the mouse y coordinate in user interface coordinates.
		/// </summary>
		[Browsable( false )]
		public int MouseY
		{
			get
			{
				// The Y axis is flipped, so +1 maps to 0 (the top) and -1 maps to Height. For
				// example, with Height 600 a value of 0.5 gives (0.5 - 0.25) * 600 = 150.
				return (int)System.Math.Round(
						( 0.5f - InputHandler.GetMouseAxisAbsoluteNormalized( Axis.Y ) * 0.5f ) * this.Height );
			}
		}

		/// <summary>
		/// Gets or sets the renderable font.
		/// </summary>
		public RenderableFont Font
		{
			get
			{
				return this.font_;
			}
			set
			{
				// The page owns its font. The previous one is disposed on replacement, and
				// assigning the same instance again neither disposes it nor raises FontChanged.
				if( this.font_ != value )
				{
					if( this.font_ != null )
						this.font_.Dispose();
					this.font_ = value;
					// The font uses the reference coordinate system, the same one the page's width
					// and height start from.
					if( this.font_ != null )
						this.font_.CoordSystem = FontCoordSystem.Reference;
					this.RaiseFontChangedEvent();
				}
			}
		}

		/// <summary>
		/// Gets the collection of widgets of this menu page.
		/// </summary>
		public WidgetCollection Widgets
		{
			get
			{
				// The collection is created on first access, and its change handlers are attached
				// exactly once.
				if( this.widgets_ == null )
				{
					this.widgets_ = new WidgetCollection();
					this.widgets_.CollectionChanging
						+= new CollectionChangeEventHandler( this.HandleWidgetCollectionChangingEvent );
					this.widgets_.CollectionChanged
						+= new CollectionChangeEventHandler( this.HandleWidgetCollectionChangedEvent );
				}
				return this.widgets_;
			}
		}

		/// <summary>
		/// Gets the widget that currently has the user interface focus.
		/// </summary>
		[Browsable( false )]
		public Widget FocusedWidget
		{
			get
			{
				return this.focusedWidget_;
			}
		}

		/// <summary>
		/// Gets or sets the resource path of the geometry.
		/// </summary>
		[ImagePath]
		[Editor( "Gde.Editors.PathEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11",
			"System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" )]
		[DisplayName( "LayeredImage" )]
		public string GeometryPath
		{
			get
			{
				return this.geometryPath_;
			}
			set
			{
				// The path is stored before loading, so it is kept even if the loaded geometry is
				// null.
				this.geometryPath_ = value;
				this.Geometry = Engine.Framework.AssetLoader.LoadLayeredGeometry( this.geometryPath_ );
			}
		}

		/// <summary>
		/// Gets or sets the geometry of the menu's background.
		/// </summary>
		[NonSerializableAttribute]
		[Browsable( false )]
		public LayeredGeometry Geometry
		{
			get
			{
				return this.geometry_;
			}
			set
			{
				if( this.geometry_ != value )
				{
					// The page owns its background geometry. The old one is disposed when
					// replaced, so callers must not keep using it.
					if( this.geometry_ != null )
						this.geometry_.Dispose();
					this.geometry_ = value;
					// A new geometry takes the current transformation so it matches the cached
					// inverse.
					if( this.geometry_ != null )
						this.geometry_.Transformation = this.transformation_;
				}
			}
		}

		/// <summary>
		/// Gets or sets the page's geometry's transformation.
		/// </summary>
		public AffineTransform Transformation
		{
			get
			{
				return this.transformation_;
			}
			set
			{
				this.transformation_ = value;
				// The inverse is cached here, and inversion is skipped when the transformation is
				// the identity.
				this.inverseTransformation_ =
					( this.transformation_ == AffineTransform.Identity ?
							AffineTransform.Identity : AffineTransform.Inverse( this.transformation_ ) );
				if( this.geometry_ != null )
					this.geometry_.Transformation = this.transformation_;
			}
		}

		/// <summary>
		/// Gets the page's geometry's inverse transformation.
		/// </summary>
		[Browsable( false )]
		public AffineTransform InverseTransformation
		{
			get
			{
				return this.inverseTransformation_;
			}
		}

		/// <summary>
		/// Gets or sets a user specified object.
		/// </summary>
		[Browsable( false )]
		public object Tag
		{
			get
			{
				return this.tag_;
			}
			set
			{
				this.tag_ = value;
			}
		}

		/// <summary>
		/// Gets the time the page was updated last.
		/// </summary>
		[Browsable( false )]
		public float Time
		{
			get
			{
				return this.time_;
			}
		}
		#endregion

		#region Methods
		/// <summary>
		/// Plays the widget's hover sound.
		/// </summary>
		public void PlayHoverSound()
		{
			// Plays nothing while the page has no menu.
			if( this.menu_ != null )
				this.menu_.PlayHoverSound();
		}

		/// <summary>
		/// Plays the widget's click sound.
		/// </summary>
		public void PlayClickSound()
		{
			if( this.menu_ != null )
				this.menu_.PlayClickSound();
		}

		/// <summary>
		/// Updates this page.
		/// </summary>
		/// <param name="time">The current game time.</param>
		/// <param name="timeStep">The number of seconds passed since the last 
		/// update.</param>
		public void Update( float time, float timeStep )
		{
			// Time is stored before the disposal guard, so it advances even when no widget is
			// updated.
			this.time_ = time;
			this.RaiseUpdateEvent( new UpdateEventArgs( time, timeStep ) );
		}

		/// <summary>
		/// Paints the page with the current renderer.
		/// </summary>
		public void Paint()
		{
			this.Paint( Renderer.Current );
		}

		/// <summary>
		/// Paints the page.
		/// </summary>
		/// <param name="renderer">The renderer used to draw the page.</param>
		public void Paint( Renderer renderer )
		{
			this.RaisePaintEvent( new PaintEventArgs( renderer ) );
		}

		/// <summary>
		/// Loads the given layered geometry as background geometry.
		/// </summary>
		/// <param name="path">The resource path to the layered image.</param>
		public void LoadLayeredImage( string path )
		{
			this.Geometry = LayeredGeometry.Import( path );
		}

		/// <summary>
		/// Gets the widget at the given position.
		/// </summary>
		/// <param name="x">The x position to check.</param>
		/// <param name="y">The y position to check.</param>
		/// <returns>The widget at the given position, null if none.</returns>
		public Widget GetWidgetAt( int x, int y )
		{
			// Walks from last to first because OnPaint draws in collection order, so the widget
			// drawn on top is hit first. Right and Bottom are exclusive. Hidden widgets are
			// skipped, but disabled ones are returned and filtered by the caller.
			for( int i = this.Widgets.Count - 1; i >= 0; i-- )
			{
				Widget widget = this.Widgets[i];
				if( widget.Visible && x >= widget.Left && x < widget.Right && y >= widget.Top && y < widget.Bottom )
					return widget;
			}

			return null;
		}

		/// <summary>
		/// Called when the page's menu is changing.
		/// </summary>
		/// <param name="e">An EventArgs that contains the event data.</param>
		protected virtual void OnMenuChanging( System.EventArgs e )
		{
			foreach( Widget widget in this.Widgets )
				widget.RaiseMenuChangingEvent();
		}

		/// <summary>
		/// Called when the page's menu has changed.
		/// </summary>
		/// <param name="e">An EventArgs that contains the event data.</param>
		protected virtual void OnMenuChanged( System.EventArgs e )
		{
			foreach( Widget widget in this.Widgets )
				widget.RaiseMenuChangedEvent();
		}

		/// <summary>
		/// Called when the menu page's font has changed.
		/// </summary>
		/// <param name="e">An EventArgs that contains the event data.</param>
		protected virtual void OnFontChanged( System.EventArgs e )
		{
			if( this.FontChanged != null )
				this.FontChanged( this, e );
		}

		/// <summary>
		/// Called when a widget has been added.
		/// </summary>
		/// <param name="e">A WidgetEventArgs that contains the event data.</param>
		protected virtual void OnWidgetAdded( WidgetEventArgs e )
		{
			e.Widget.BoundsChanged += new System.EventHandler( this.HandleWidgetBoundsChangedEvent );
			e.Widget.VisibleChanged += new System.EventHandler( this.HandleWidgetVisibleChangedEvent );
			e.Widget.EnabledChanged += new System.EventHandler( this.HandleWidgetEnabledChangedEvent );
		}

		/// <summary>
		/// Called when a widget has been removed.
		/// </summary>
		/// <param name="e">A WidgetEventArgs that contains the event data.</param>
		protected virtual void OnWidgetRemoved( WidgetEventArgs e )
		{
			// Must mirror the subscriptions in OnWidgetAdded, or a removed widget would keep this
			// page alive and keep triggering focus updates.
			e.Widget.BoundsChanged -= new System.EventHandler( this.HandleWidgetBoundsChangedEvent );
			e.Widget.VisibleChanged -= new System.EventHandler( this.HandleWidgetVisibleChangedEvent );
			e.Widget.EnabledChanged -= new System.EventHandler( this.HandleWidgetEnabledChangedEvent );
			// Clears focus so input is never routed to a widget that no longer belongs to this
			// page.
			if( this.focusedWidget_ == e.Widget )
			{
				if( this.focusedWidget_ != null )
					this.focusedWidget_.RaiseLeaveEvent();
				this.focusedWidget_ = null;
			}
		}

		/// <summary>
		/// Called when the page has been activated.
		/// </summary>
		/// <param name="e">An EventArgs that contains the event data.</param>
		protected virtual void OnActivated( System.EventArgs e )
		{
			// Focus is dropped without a Leave, since OnDeactivate already raised it. Activated
			// handlers run before focus is computed, so changes they make to widgets are picked up
			// by the single update below.
			this.focusedWidget_ = null;

			if( this.Activated != null )
				this.Activated( this, e );

			this.UpdateFocusedWidget();
			// Set last, so bounds, visible or enabled changes made inside Activated handlers do
			// not trigger focus updates before the page is ready.
			this.activated_ = true;
		}

		/// <summary>
		/// Called when the page has been deactivated.
		/// </summary>
		/// <param name="e">An EventArgs that contains the event data.</param>
		protected virtual void OnDeactivate( System.EventArgs e )
		{
			// Cleared first, so widget changes made by Leave or Deactivate handlers cannot give
			// focus back to a widget on an inactive page.
			this.activated_ = false;

			if( this.focusedWidget_ != null )
				this.focusedWidget_.RaiseLeaveEvent();
			this.focusedWidget_ = null;

			if( this.Deactivate != null )
				this.Deactivate( this, e );
		}

		/// <summary>
		/// Called when the page's menu has been suspended.
		/// </summary>
		/// <param name="e">An EventArgs that contains the event data.</param>
		protected virtual void OnSuspended( System.EventArgs e )
		{
		}

		/// <summary>
		/// Called when the page's menu resumes.
		/// </summary>
		/// <param name="e">An EventArgs that contains the event data.</param>
		protected virtual void OnResume( System.EventArgs e )
		{
		}

		/// <summary>
		/// Called when the menu page needs updating.
		/// </summary>
		/// <param name="e">An UpdateEventArgs that contains the event data.</param>
		protected virtual void OnUpdate( UpdateEventArgs e )
		{
			foreach( Widget widget in this.Widgets )
				widget.RaiseUpdateEvent( e );
		}

		/// <summary>
		/// Called when the menu page needs to be painted.
		/// </summary>
		/// <param name="e">An PaintEventArgs that contains the event data.</param>
		protected virtual void OnPaint( PaintEventArgs e )
		{
			// The background is drawn first, then widgets in collection order, so later widgets
			// appear on top.
			if( this.geometry_ != null )
				this.geometry_.Render( e.Renderer );

			foreach( Widget widget in this.Widgets )
				widget.RaisePaintEvent( e );
		}

		/// <summary>
		/// Called when a user typed a message.
		/// </summary>
		/// <param name="e">A CharacterInputEventArgs that contains the event
		/// data.</param>
		protected virtual void OnCharacterInput( CharacterInputEventArgs e )
		{
			if( this.focusedWidget_ != null )
				this.focusedWidget_.RaiseCharacterInputEvent( e );
		}

		/// <summary>
		/// Called when a key has been pressed.
		/// </summary>
		/// <param name="e">A KeyEventArgs that contains the event data.</param>
		protected virtual void OnKeyPressed( KeyEventArgs e )
		{
			// Reverse order delivers keys to the topmost widget first, matching hit testing.
			// Reading Widgets.Count creates the collection, so widgets_ is not null when indexed.
			for( int i = this.Widgets.Count - 1; i >= 0; i-- )
				this.widgets_[i].RaiseKeyPressedEvent( e );
		}

		/// <summary>
		/// Called when a key has been released.
		/// </summary>
		/// <param name="e">A KeyEventArgs that contains the event data.</param>
		protected virtual void OnKeyReleased( KeyEventArgs e )
		{
			for( int i = this.Widgets.Count - 1; i >= 0; i-- )
				this.widgets_[i].RaiseKeyReleasedEvent( e );
		}

		/// <summary>
		/// Called when a mouse button has been pressed.
		/// </summary>
		/// <param name="e">A MouseButtonEventArgs that contains the event 
		/// data.</param>
		protected virtual void OnMouseButtonPressed( MouseButtonEventArgs e )
		{
			if( this.focusedWidget_ != null )
				this.focusedWidget_.RaiseMouseButtonPressedEvent( e );
		}

		/// <summary>
		/// Called when a mouse button has been released.
		/// </summary>
		/// <param name="e">A MouseButtonEventArgs that contains the event 
		/// data.</param>
		protected virtual void OnMouseButtonReleased( MouseButtonEventArgs e )
		{
			if( this.focusedWidget_ != null )
				this.focusedWidget_.RaiseMouseButtonReleasedEvent( e );
		}

		/// <summary>
		/// Called when the mouse axis has changed.
		/// </summary>
		/// <param name="e">A MouseAxisEventArgs that contains the event data.</param>
		protected virtual void OnMouseAxisChanged( MouseAxisEventArgs e )
		{
			// Transform and scale from graphics device to engine coordinates.
			int absoluteAxisX = (int)System.Math.Round(
					( e.AbsoluteNormalizedX * 0.5f + 0.5f ) * this.Width );
			// Same flip as MouseY, so widgets receive Y growing downwards.
			int absoluteAxisY = (int)System.Math.Round(
					( 0.5f - e.AbsoluteNormalizedY * 0.5f ) * this.Height );
			// Relative motion is scaled by half the page size, because the normalized range spans
			// 2 units. For example, 0.1 with Width 800 gives 40. It is rounded, so very small
			// moves become 0.
			int relativeAxisX = (int)System.Math.Round( e.RelativeNormalizedX * 0.5f * this.Width );
			// Negated to match the flipped absolute Y.
			int relativeAxisY = (int)System.Math.Round( -e.RelativeNormalizedY * 0.5f * this.Height );

			// The scaled values go in the integer slots, while the original normalized values and
			// RelativeZ are passed through unchanged.
			MouseAxisEventArgs scaledEventArgs = new MouseAxisEventArgs(
					absoluteAxisX, absoluteAxisY, relativeAxisX, relativeAxisY, e.RelativeZ,
					e.AbsoluteNormalizedX, e.AbsoluteNormalizedY, e.RelativeNormalizedX,
					e.RelativeNormalizedY, e.RelativeNormalizedZ );

			for( int i = this.Widgets.Count - 1; i >= 0; i-- )
				this.widgets_[i].RaiseMouseAxisChangedEvent( scaledEventArgs );

			// Focus is recomputed only after every widget has seen the move, using the same
			// rounded position the widgets received.
			this.UpdateFocusedWidget( absoluteAxisX, absoluteAxisY );
		}

		/// <summary>
		/// Called when a controller button has been pressed.
		/// </summary>
		/// <param name="e">A ControllerButtonEventArgs that contains the event 
		/// data.</param>
		protected virtual void OnControllerButtonPressed( ControllerButtonEventArgs e )
		{
			if( this.focusedWidget_ != null )
				this.focusedWidget_.RaiseControllerButtonPressedEvent( e );
		}

		/// <summary>
		/// Called when a controller button has been released.
		/// </summary>
		/// <param name="e">A ControllerButtonEventArgs that contains the event 
		/// data.</param>
		protected virtual void OnControllerButtonReleased( ControllerButtonEventArgs e )
		{
			if( this.focusedWidget_ != null )
				this.focusedWidget_.RaiseControllerButtonReleasedEvent( e );
		}

		/// <summary>
		/// Called when a controller axis has changed.
		/// </summary>
		/// <param name="e">A ControllerAxisEventArgs that contains the event
		/// data.</param>
		protected virtual void OnControllerAxisChanged( ControllerAxisEventArgs e )
		{
			for( int i = this.Widgets.Count - 1; i >= 0; i-- )
				this.widgets_[i].RaiseControllerAxisChangedEvent( e );
		}

		/// <summary>
		/// Called when a controller d-pad state has changed.
		/// </summary>
		/// <param name="e">A ControllerDPadEventArgs that contains the event 
		/// data.</param>
		protected virtual void OnControllerDPadChanged( ControllerDPadEventArgs e )
		{
			for( int i = this.Widgets.Count - 1; i >= 0; i-- )
				this.widgets_[i].RaiseControllerDPadChangedEvent( e );
		}

		/// <summary>
		/// Raises the MenuChanging event.
		/// </summary>
		internal void RaiseMenuChangingEvent()
		{
			// Menu notifications check only IsDisposed, so they still run while Dispose is in
			// progress, unlike input, update, paint and activation.
			if( !this.IsDisposed )
				this.OnMenuChanging( EventArgs.Empty );
		}

		/// <summary>
		/// Raises the MenuChanged event.
		/// </summary>
		internal void RaiseMenuChangedEvent()
		{
			if( !this.IsDisposed )
				this.OnMenuChanged( EventArgs.Empty );
		}

		/// <summary>
		/// Raises the FontChanged event.
		/// </summary>
		private void RaiseFontChangedEvent()
		{
			if( !this.IsDisposed )
				this.OnFontChanged( EventArgs.Empty );
		}

		/// <summary>
		/// Raises the WidgetAdded event.
		/// </summary>
		/// <param name="e">A WidgetEventArgs that contains the event data.</param>
		private void RaiseWidgetAddedEvent( WidgetEventArgs e )
		{
			if( !this.IsDisposed )
				this.OnWidgetAdded( e );
		}

		/// <summary>
		/// Raises the WidgetRemoved event.
		/// </summary>
		/// <param name="e">A WidgetEventArgs that contains the event data.</param>
		private void RaiseWidgetRemovedEvent( WidgetEventArgs e )
		{
			if( !this.IsDisposed )
				this.OnWidgetRemoved( e );
		}

		/// <summary>
		/// Raises the Activated event.
		/// </summary>
		internal void RaiseActivatedEvent()
		{
			// Activation, input, update and paint are also ignored while Dispose is running.
			if( !this.IsDisposed && !this.Disposing )
				this.OnActivated( EventArgs.Empty );
		}

		/// <summary>
		/// Raises the Deactivate event.
		/// </summary>
		internal void RaiseDeactivateEvent()
		{
			if( !this.IsDisposed && !this.Disposing )
				this.OnDeactivate( EventArgs.Empty );
		}

		/// <summary>
		/// Raises the Suspended event.
		/// </summary>
		internal void RaiseSuspendedEvent()
		{
			if( !this.IsDisposed && !this.Disposing )
				this.OnSuspended( EventArgs.Empty );
		}

		/// <summary>
		/// Raises the Resume event.
		/// </summary>
		internal void RaiseResumeEvent()
		{
			if( !this.IsDisposed && !this.Disposing )
				this.OnResume( EventArgs.Empty );
		}

		/// <summary>
		/// Raises the Update event.
		/// </summary>
		/// <param name="e">An UpdateEventArgs that contains the event data.</param>
		private void RaiseUpdateEvent( UpdateEventArgs e )
		{
			if( !this.IsDisposed && !this.Disposing )
				this.OnUpdate( e );
		}

		/// <summary>
		/// Raises the Paint event.
		/// </summary>
		/// <param name="e">An PaintEventArgs that contains the event data.</param>
		private void RaisePaintEvent( PaintEventArgs e )
		{
			if( !this.IsDisposed && !this.Disposing )
				this.OnPaint( e );
		}

		/// <summary>
		/// Raises the CharacterInput event.
		/// </summary>
		/// <param name="e">A CharacterInputEventArgs that contains the event
		/// data.</param>
		public void RaiseCharacterInputEvent( CharacterInputEventArgs e )
		{
			if( !this.IsDisposed && !this.Disposing )
				this.OnCharacterInput( e );
		}

		/// <summary>
		/// Raises the KeyPressed event.
		/// </summary>
		/// <param name="e">A KeyEventArgs that contains the event data.</param>
		public void RaiseKeyPressedEvent( KeyEventArgs e )
		{
			if( !this.IsDisposed && !this.Disposing )
				this.OnKeyPressed( e );
		}

		/// <summary>
		/// Raises the KeyReleased event.
		/// </summary>
		/// <param name="e">A KeyEventArgs that contains the event data.</param>
		public void RaiseKeyReleasedEvent( KeyEventArgs e )
		{
			if( !this.IsDisposed && !this.Disposing )
				this.OnKeyReleased( e );
		}

		/// <summary>
		/// Raises the MouseButtonPressed event.
		/// </summary>
		/// <param name="e">A MouseButtonEventArgs that contains the event 
		/// data.</param>
		public void RaiseMouseButtonPressedEvent( MouseButtonEventArgs e )
		{
			if( !this.IsDisposed && !this.Disposing )
				this.OnMouseButtonPressed( e );
		}

		/// <summary>
		/// Raises the MouseButtonReleased event.
		/// </summary>
		/// <param name="e">A MouseButtonEventArgs that contains the event 
		/// data.</param>
		public void RaiseMouseButtonReleasedEvent( MouseButtonEventArgs e )
		{
			if( !this.IsDisposed && !this.Disposing )
				this.OnMouseButtonReleased( e );
		}

		/// <summary>
		/// Raises the MouseAxisChanged event.
		/// </summary>
		/// <param name="e">A MouseAxisEventArgs that contains the event data.</param>
		public void RaiseMouseAxisChangedEvent( MouseAxisEventArgs e )
		{
			if( !this.IsDisposed && !this.Disposing )
				this.OnMouseAxisChanged( e );
		}

		/// <summary>
		/// Raises the ControllerButtonPressed event.
		/// </summary>
		/// <param name="e">A ControllerButtonEventArgs that contains the event 
		/// data.</param>
		public void RaiseControllerButtonPressedEvent( ControllerButtonEventArgs e )
		{
			if( !this.IsDisposed && !this.Disposing )
				this.OnControllerButtonPressed( e );
		}

		/// <summary>
		/// Raises the ControllerButtonReleased event.
		/// </summary>
		/// <param name="e">A ControllerButtonEventArgs that contains the event 
		/// data.</param>
		public void RaiseControllerButtonReleasedEvent( ControllerButtonEventArgs e )
		{
			if( !this.IsDisposed && !this.Disposing )
				this.OnControllerButtonReleased( e );
		}

		/// <summary>
		/// Raises the ControllerAxisChanged event.
		/// </summary>
		/// <param name="e">A ControllerAxisEventArgs that contains the event
		/// data.</param>
		public void RaiseControllerAxisChangedEvent( ControllerAxisEventArgs e )
		{
			if( !this.IsDisposed && !this.Disposing )
				this.OnControllerAxisChanged( e );
		}

		/// <summary>
		/// Raises the ControllerDPadChanged event.
		/// </summary>
		/// <param name="e">A ControllerDPadEventArgs that contains the event 
		/// data.</param>
		public void RaiseControllerDPadChangedEvent( ControllerDPadEventArgs e )
		{
			if( !this.IsDisposed && !this.Disposing )
				this.OnControllerDPadChanged( e );
		}

		/// <summary>
		/// Updates the focused widget by getting the widget at the current 
		/// mouse position and changing the focused widget.
		/// </summary>
		private void UpdateFocusedWidget()
		{
			int mouseX = (int)System.Math.Round( ( InputHandler.GetMouseAxisAbsoluteNormalized(
					Axis.X ) * 0.5f + 0.5f ) * this.Width );
			int mouseY = (int)System.Math.Round( ( 0.5f - InputHandler.GetMouseAxisAbsoluteNormalized(
					Axis.Y ) * 0.5f ) * this.Height );

			this.UpdateFocusedWidget( mouseX, mouseY );
		}

		/// <summary>
		/// Updates the focused widget by getting the widget at the given 
		/// position and changing the focused widget.
		/// </summary>
		/// <param name="x">The x position.</param>
		/// <param name="y">The y position.</param>
		private void UpdateFocusedWidget( int x, int y )
		{
			Widget newFocusedWidget = this.GetWidgetAt( x, y );

			// A disabled widget under the pointer yields no focus at all. It does not fall through
			// to a widget beneath it.
			if( newFocusedWidget != null && !newFocusedWidget.Enabled )
				newFocusedWidget = null;

			if( this.focusedWidget_ != newFocusedWidget )
			{
				// Leave is always raised on the old widget before Enter on the new one.
				if( this.focusedWidget_ != null )
					this.focusedWidget_.RaiseLeaveEvent();

				this.focusedWidget_ = newFocusedWidget;

				if( this.focusedWidget_ != null )
					this.focusedWidget_.RaiseEnterEvent();
			}
		}

		/// <summary>
		/// Called when a widget's bounds have changed.
		/// </summary>
		/// <param name="sender">The sender of the event.</param>
		/// <param name="e">An EventArgs that contains the event data.</param>
		private void HandleWidgetBoundsChangedEvent( object sender, System.EventArgs e )
		{
			// Only an active page tracks focus, so widgets may be rearranged freely while the page
			// is inactive.
			if ( this.activated_ )
				this.UpdateFocusedWidget();
		}

		/// <summary>
		/// Called when a widget's visible state has changed.
		/// </summary>
		/// <param name="sender">The sender of the event.</param>
		/// <param name="e">An EventArgs that contains the event data.</param>
		private void HandleWidgetVisibleChangedEvent( object sender, System.EventArgs e )
		{
			if ( this.activated_ )
				this.UpdateFocusedWidget();
		}

		/// <summary>
		/// Called when a widget's enabled state has changed.
		/// </summary>
		/// <param name="sender">The sender of the event.</param>
		/// <param name="e">An EventArgs that contains the event data.</param>
		private void HandleWidgetEnabledChangedEvent( object sender, System.EventArgs e )
		{
			if ( this.activated_ )
				this.UpdateFocusedWidget();
		}

		/// <summary>
		/// Called before the page's widget collection changes.
		/// </summary>
		/// <param name="sender">The sender of the event.</param>
		/// <param name="e">A CollectionChangeEventArgs that contains the
		/// event data.</param>
		void HandleWidgetCollectionChangingEvent( object sender, CollectionChangeEventArgs e )
		{
			Widget widget = (Widget)e.Element;

			// Raised before the collection changes, while the widget still has its previous owner.
			widget.RaisePageChangingEvent();
			widget.RaiseMenuChangingEvent();
		}

		/// <summary>
		/// Called after the page's widget collection has changed.
		/// </summary>
		/// <param name="sender">The sender of the event.</param>
		/// <param name="e">A CollectionChangeEventArgs that contains the
		/// event data.</param>
		void HandleWidgetCollectionChangedEvent( object sender, CollectionChangeEventArgs e )
		{
			Widget widget = (Widget)e.Element;

			// Any action other than Add clears the owner.
			widget.Owner = ( e.Action == CollectionChangeAction.Add ? this : null );

			if( e.Action == CollectionChangeAction.Add )
				this.RaiseWidgetAddedEvent( new WidgetEventArgs( widget ) );
			else if( e.Action == CollectionChangeAction.Remove )
				this.RaiseWidgetRemovedEvent( new WidgetEventArgs( widget ) );

			// Menu and page changed are raised in the reverse order of the changing events raised
			// before the change.
			widget.RaiseMenuChangedEvent();
			widget.RaisePageChangedEvent();
		}
		#endregion

		#region IDisposable Members
		/// <summary>
		/// Releases all resources used by this Page.
		/// </summary>
		/// <param name="disposing">Whether Managed resources should be released.</param>
		protected virtual void Dispose( bool disposing )
		{
			if( disposing )
			{
				// Detaches from the menu before widgets and resources are released.
				this.Menu = null;

				if( this.widgets_ != null )
				{
					// Widgets are removed from the end, so no elements shift. Each removal runs
					// the collection handlers, which clear the owner, unsubscribe and drop focus,
					// before the widget is disposed.
					while( this.widgets_.Count > 0 )
					{
						Widget widget = this.widgets_[this.widgets_.Count - 1];
						this.widgets_.RemoveAt( this.widgets_.Count - 1 );
						widget.Dispose();
					}
					// A later access to Widgets will create a new, empty collection.
					this.widgets_ = null;
				}

				if( this.font_ != null )
				{
					this.font_.Dispose();
					this.font_ = null;
				}

				if( this.geometry_ != null )
				{
					this.geometry_.Dispose();
					this.geometry_ = null;
				}

				this.geometryPath_ = null;
				this.focusedWidget_ = null;
				this.tag_ = null;

				this.Activated = null;
				this.Deactivate = null;
				this.FontChanged = null;
			}

			// Set even when not disposing, so all guarded Raise methods ignore the page from now
			// on.
			this.disposed_ = true;

			// Disposed is raised only on explicit disposal and then cleared, so it fires at most
			// once.
			if( disposing && this.Disposed != null )
			{
				this.Disposed( this, System.EventArgs.Empty );
				this.Disposed = null;
			}
		}

		/// <summary>
		/// Disposes this Page.
		/// </summary>
		[Browsable( false )]
		public void Dispose()
		{
			// Marks the page as disposing for the duration of Dispose(true), so activation, input,
			// update and paint are suppressed meanwhile.
			this.disposing_ = true;
			this.Dispose( true );
			this.disposing_ = false;
		}

		/// <summary>
		/// Occurs when this page is being disposed.
		/// </summary>
		public event System.EventHandler Disposed;

		/// <summary>
		/// Gets a value indicating whether this page is being disposed.
		/// </summary>
		[Browsable( false )]
		public bool Disposing
		{
			get
			{
				return this.disposing_;
			}
		}

		/// <summary>
		/// Gets a value indicating whether this page has been disposed.
		/// </summary>
		[Browsable( false )]
		public bool IsDisposed
		{
			get
			{
				return this.disposed_;
			}
		}
		#endregion

		#region Events
		/// <summary>
		/// Occurs when this page has been activated.
		/// </summary>
		public event System.EventHandler Activated;

		/// <summary>
		/// Occurs when this page has been deactivated.
		/// </summary>
		public event System.EventHandler Deactivate;

		/// <summary>
		/// Occurs when this page's font has changed.
		/// </summary>
		public event System.EventHandler FontChanged;
		#endregion

		#region Siblings / Owner
		/// <summary>
		/// Gets all the pages this page's menu contains or null if
		/// this page's menu is null.
		/// </summary>
		[Browsable( false )]
		public Menu.PageCollection Siblings
		{
			get
			{
				if( this.Menu == null ) return null;
				return this.Menu.Pages;
			}
		}

		/// <summary>
		/// Gets or sets the page's menu.
		/// </summary>
		[Browsable( false )]
		public Menu Owner
		{
			get
			{
				return this.menu_;
			}
			internal set
			{
				this.menu_ = value;
			}
		}

		/// <summary>
		/// Gets a value indicating whether this page has an owner (a menu).
		/// </summary>
		[Browsable( false )]
		public bool HasOwner
		{
			get
			{
				return this.menu_ != null;
			}
		}
		#endregion

		#region Page.Menu
		/// <summary>
		/// Gets or sets the page's menu.
		/// </summary>
		[Browsable( false )]
		public Menu Menu
		{
			get
			{
				return this.menu_;
			}
			set
			{
				// The menu is changed through the menus' page collections. menu_ is written only
				// by Owner's internal setter.
				if( this.menu_ != value )
				{
					if( this.menu_ != null )
						this.menu_.Pages.Remove( this );
					if( value != null )
						value.Pages.Add( this );
				}
			}
		}

		/// <summary>
		/// Gets a value indicating whether this page is active.
		/// </summary>
		[Browsable( false )]
		public bool IsActive
		{
			get
			{
				return this.menu_ != null && this.menu_.ActivePage == this;
			}
		}

		/// <summary>
		/// Gets a value indicating whether this page's menu is suspended.
		/// </summary>
		[Browsable( false )]
		public bool IsSuspended
		{
			get
			{
				return this.menu_ != null && this.menu_.IsSuspended;
			}
		}
		#endregion

		#region Activation
		/// <summary>
		/// Activates this page making the menu and this page fade in together
		/// if the user is using an active user interface and deactivates all
		/// other pages of this page's menu making them fade out together if
		/// the menu has any other visible page(s).
		/// </summary>
		public void Activate()
		{
			// Does nothing when the page has no menu.
			if( this.menu_ != null )
				this.menu_.ActivePage = this;
		}
		#endregion

		private bool disposing_ = false;
		private bool disposed_ = false;
		private Menu menu_ = null;
		private int width_ = 0;			// Reference width or geometry width.
		private int height_ = 0;		// Reference height or geometry height
										// if this.geometry_ is not null.

		private RenderableFont font_ = null;
		private WidgetCollection widgets_ = null;
		private Widget focusedWidget_ = null;

		private string geometryPath_ = null;
		private LayeredGeometry geometry_ = null;

		private AffineTransform transformation_ = AffineTransform.Identity;
		private AffineTransform inverseTransformation_ = AffineTransform.Identity;

		private object tag_ = null;
		private float time_ = 0.0f;

		private bool activated_ = false;
	}
}
