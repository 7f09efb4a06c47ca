/*
 * Widget is a rectangular UI element that keeps its bounds as four edges, plus visibility and
 * enabled flags, sound preferences, a tag and an owning page. Input, update and paint calls arrive
 * through the Raise* methods. Each checks the disposal state and then calls a protected virtual
 * On* method, and several of those fire the public events, so subclasses override On* while
 * outside code subscribes to the events. Every bounds property setter and Set* method goes through
 * Move, which keeps the size at zero or above and raises BoundsChanged only when an edge really
 * changes. Dispose detaches the widget from its page, drops all handlers and fires Disposed once.
 */
using System;
using Engine.Framework;
using Engine.Graphics;
using Engine.Input;

namespace Engine.UserInterface
{
    public class Widget : IDisposable
    {
        #region Class Data

        /// <summary>
        /// True only while the public Dispose is running, so input, update and paint dispatch is
        /// suppressed during teardown.
        /// </summary>
        private bool disposing_;
        private bool disposed_;

        private Page page_;
        /// <summary>
        /// Edges are stored rather than position and size, so Width is right_ - left_; a widget at
        /// x 10 with width 5 has right_ 15.
        /// </summary>
        private int left_;
        private int top_;
        private int right_;
        private int bottom_;

        private bool visible_ = true;
        private bool enabled_ = true;

        private bool hoverSound_;
        private bool clickSound_;

        private Object tag_;

        #endregion Class Data

        #region Class Events

        public event EventHandler Disposed;
        public event EventHandler Enter;
        public event EventHandler Leave;
        public event EventHandler Click;
        public event EventHandler BoundsChanged;
        public event EventHandler VisibleChanged;
        public event EventHandler EnabledChanged;

        #endregion Class Events

        #region Class Creation/Destruction

        public Widget()
        {
        }

        /// <summary>
        /// The constructors skip Move, so no BoundsChanged is raised and a negative width or height
        /// is stored as given.
        /// </summary>
        public Widget(int x, int y, int width, int height)
        {
            left_ = x;
            top_ = y;
            right_ = x + width;
            bottom_ = y + height;
        }

        protected Widget(int x, int y, int width, int height,
            bool visible)
        {
            left_ = x;
            top_ = y;
            right_ = x + width;
            bottom_ = y + height;
            visible_ = visible;
        }

        /// <summary>
        /// Uses the protected constructor so the layer's visibility is carried over; a null layer
        /// throws on the first property read.
        /// </summary>
        public static Widget FromGeometryLayer(GeometryLayer layer)
        {
            return new Widget(layer.X, layer.Y,
                layer.Width, layer.Height, layer.Visible);
        }

        protected virtual void Dispose(bool disposing)
        {
            // Setting Page to null first removes the widget from its page's collection before its
            // handlers are dropped.
            if (disposing)
            {
                Page = null;
                tag_ = null;
                Enter = null;
                Leave = null;
                Click = null;
                BoundsChanged = null;
                VisibleChanged = null;
                EnabledChanged = null;
            }
            // The flag is set before Disposed fires, so handlers see IsDisposed as true and any
            // Raise* call made from them is ignored.
            disposed_ = true;

            if (disposing && Disposed != null)
            {
                Disposed(this, EventArgs.Empty);
                // Clearing the handler after raising it means a second Dispose call sets the flag
                // again but does not fire Disposed twice.
                Disposed = null;
            }
        }


        [System.ComponentModel.Browsable(false)]
        public void Dispose()
        {
            disposing_ = true;
            Dispose(true);
            disposing_ = false;
        }

        #endregion Class Creation/Destruction

        #region Class Properties

        [System.ComponentModel.Browsable(false)]
        public bool Disposing
        {
            get { return disposing_; }
        }

        [System.ComponentModel.Browsable(false)]
        public bool IsDisposed
        {
            get { return disposed_; }
        }

        [System.ComponentModel.Browsable(false)]
        public Page.WidgetCollection Siblings
        {
            get
            {
                // Both checks read the same page_ field through the Page property, so this returns
                // null exactly when HasOwner is false.
                if (Page == null)
                    return null;
                return Page.Widgets;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public Page Owner
        {
            get { return page_; }
            // This is the only place page_ is written, so the Page setter takes effect only
            // through this setter.
            internal set { page_ = value; }
        }

        [System.ComponentModel.Browsable(false)]
        public bool HasOwner
        {
            get { return (page_ != null); }
        }

        [System.ComponentModel.Browsable(false)]
        public Page Page
        {
            get { return page_; }
            // This setter never writes page_ itself; the new owner appears in Page only once the
            // collections' Remove or Add calls the internal Owner setter. Assigning the current
            // page again does nothing.
            set
            {
                if (page_ != value)
                {
                    if (page_ != null)
                        page_.Widgets.Remove(this);
                    if (value != null)
                        value.Widgets.Add(this);
                }
            }
        }

        [System.ComponentModel.Browsable(false)]
        public Menu Menu
        {
            get
            {
                if (page_ == null)
                    return null;
                return page_.Menu;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public bool IsFocused
        {
            // Focus is owned by the page; a widget without a page is never focused.
            get { return (page_ != null) && (page_.FocusedWidget == this); }
        }

        [System.ComponentModel.Browsable(false)]
        public int Left
        {
            get { return left_; }
            // Setting one edge past the opposite one collapses the size to zero. For example, with
            // left 10, setting Right to 4 gives Move(10, t, 4, b), and Move stores right 10.
            set { Move(value, top_, right_, bottom_); }
        }

        [System.ComponentModel.Browsable(false)]
        public int Top
        {
            get { return top_; }
            set { Move(left_, value, right_, bottom_); }
        }

        [System.ComponentModel.Browsable(false)]
        public int Right
        {
            get { return right_; }
            set { Move(left_, top_, value, bottom_); }
        }

        [System.ComponentModel.Browsable(false)]
        public int Bottom
        {
            get { return bottom_; }
            set { Move(left_, top_, right_, value); }
        }

        public int X
        {
            get { return left_; }
            // Moves the widget without resizing it: with left 10 and right 50, setting X to 30
            // calls Move(30, top, 70, bottom).
            set { Move(value, top_, (value + right_ - left_), bottom_); }
        }

        public int Y
        {
            get { return top_; }
            set { Move(left_, value, right_, (value + bottom_ - top_)); }
        }

        public int Width
        {
            get { return right_ - left_; }
            // A negative width is clamped by Move to zero, which places right_ on left_.
            set { Move(left_, top_, left_ + value, bottom_); }
        }

        public int Height
        {
            get { return bottom_ - top_; }
            set { Move(left_, top_, right_, top_ + value); }
        }

        public bool Visible
        {
            get { return visible_; }
            set
            {
                // The event fires only on a real change, so repeated Show or Hide calls raise
                // VisibleChanged at most once.
                if (visible_ != value)
                {
                    visible_ = value;
                    RaiseVisibleChangedEvent();
                }
            }
        }

        public bool Enabled
        {
            get { return enabled_; }
            set
            {
                if (enabled_ != value)
                {
                    enabled_ = value;
                    RaiseEnabledChangedEvent();
                }
            }
        }

        public bool PlayHoverSound
        {
            get { return hoverSound_; }
            set { hoverSound_ = value; }
        }

        public bool PlayClickSound
        {
            get { return clickSound_; }
            set { clickSound_ = value; }
        }

        [System.ComponentModel.Browsable(false)]
        public Object Tag
        {
            get { return tag_; }
            set { tag_ = value; }
        }

        [System.ComponentModel.Browsable(false)]
        public virtual WidgetState CurrentState
        {
            get
            {
                // Disabled takes priority over focus, so a focused widget that is disabled still
                // reports Disabled.
                if (!Enabled)
                    return WidgetState.Disabled;
                return (IsFocused) ? WidgetState.Focused : WidgetState.Normal;
            }
        }

        #endregion Class Properties

        #region Class Methods

        public void SetLocation(int x, int y)
        {
            // Keeps the current width and height while moving the top-left corner.
            Move(x, y, x + (right_ - left_), y + (bottom_ - top_));
        }

        public void SetSize(int width, int height)
        {
            Move(left_, top_, left_ + width, top_ + height);
        }

        public void SetBounds(int x, int y, int width, int height)
        {
            Move(x, y, x + width, y + height);
        }

        public void Show()
        {
            Visible = true;
        }

        public void Hide()
        {
            Visible = false;
        }

        public void Enable()
        {
            Enabled = true;
        }

        public void Disable()
        {
            Enabled = false;
        }

        #endregion Class Methods

        #region Class Event-Methods

        protected virtual void OnPageChanging(EventArgs e)
        {
        }

        protected virtual void OnPageChanged(EventArgs e)
        {
        }

        protected virtual void OnMenuChanging(EventArgs e)
        {
        }

        protected virtual void OnMenuChanged(EventArgs e)
        {
        }

        /// <summary>
        /// Enter is raised whatever the widget's state, but the hover sound also needs the widget
        /// visible and enabled, the flag set, and a menu reachable through the page.
        /// </summary>
        protected virtual void OnEnter(EventArgs e)
        {
            if (Enter != null)
                Enter(this, e);
            if (Visible && Enabled && PlayHoverSound && (Menu != null))
                Menu.PlayHoverSound();
        }

        protected virtual void OnLeave(EventArgs e)
        {
            if (Leave != null)
                Leave(this, e);
        }

        protected virtual void OnClick(EventArgs e)
        {
            if (Click != null)
                Click(this, e);
        }

        protected virtual void OnBoundsChanged(EventArgs e)
        {
            if (BoundsChanged != null)
                BoundsChanged(this, e);
        }

        protected virtual void OnVisibleChanged(EventArgs e)
        {
            if (VisibleChanged != null)
                VisibleChanged(this, e);
        }

        protected virtual void OnEnabledChanged(EventArgs e)
        {
            if (EnabledChanged != null)
                EnabledChanged(this, e);
        }

        protected virtual void OnUpdate(UpdateEventArgs e)
        {
        }

        protected virtual void OnPaint(PaintEventArgs e)
        {
        }

        protected virtual void OnReshape(EventArgs e)
        {
        }

        protected virtual void OnCharacterInput(CharacterInputEventArgs e)
        {
        }

        protected virtual void OnKeyPressed(KeyEventArgs e)
        {
        }

        protected virtual void OnKeyReleased(KeyEventArgs e)
        {
        }

        /// <summary>
        /// The click sound plays on left-button press, while the Click event itself waits for the
        /// release handled below.
        /// </summary>
        protected virtual void OnMouseButtonPressed(MouseButtonEventArgs e)
        {
            if ((e.MouseButton == MouseButton.Left) && Visible && Enabled && PlayClickSound && (Menu != null))
                Menu.PlayClickSound();
        }

        protected virtual void OnMouseButtonReleased(MouseButtonEventArgs e)
        {
            // Only a left-button release on a visible, enabled widget becomes a click, and it goes
            // through RaiseClickEvent so the disposal checks run again before OnClick.
            if ((e.MouseButton == MouseButton.Left) && Visible && Enabled)
                RaiseClickEvent();
        }

        protected virtual void OnMouseAxisChanged(MouseAxisEventArgs e)
        {
        }

        protected virtual void OnControllerButtonPressed(ControllerButtonEventArgs e)
        {
        }

        protected virtual void OnControllerButtonReleased(ControllerButtonEventArgs e)
        {
        }

        protected virtual void OnControllerAxisChanged(ControllerAxisEventArgs e)
        {
        }

        protected virtual void OnControllerDPadChanged(ControllerDPadEventArgs e)
        {
        }

        #endregion Class Event-Methods

        #region Class Event-Triggers

        /// <summary>
        /// The page, menu, bounds, visibility and enabled notifications check only IsDisposed, so
        /// they still reach the On* methods while Dispose is detaching the widget.
        /// </summary>
        internal void RaisePageChangingEvent()
        {
            if (!IsDisposed)
                OnPageChanging(EventArgs.Empty);
        }

        internal void RaisePageChangedEvent()
        {
            if (!IsDisposed)
                OnPageChanged(EventArgs.Empty);
        }

        internal void RaiseMenuChangingEvent()
        {
            if (!IsDisposed)
                OnMenuChanging(EventArgs.Empty);
        }

        internal void RaiseMenuChangedEvent()
        {
            if (!IsDisposed)
                OnMenuChanged(EventArgs.Empty);
        }

        /// <summary>
        /// Enter, leave, click, update, paint and input dispatch also skip while Disposing is set,
        /// so nothing reacts to user input during teardown.
        /// </summary>
        internal void RaiseEnterEvent()
        {
            if (!IsDisposed && !Disposing)
                OnEnter(EventArgs.Empty);
        }

        internal void RaiseLeaveEvent()
        {
            if (!IsDisposed && !Disposing)
                OnLeave(EventArgs.Empty);
        }

        internal void RaiseClickEvent()
        {
            if (!IsDisposed && !Disposing)
                OnClick(EventArgs.Empty);
        }

        private void RaiseBoundsChangedEvent()
        {
            if (!IsDisposed)
                OnBoundsChanged(EventArgs.Empty);
        }

        private void RaiseVisibleChangedEvent()
        {
            if (!IsDisposed)
                OnVisibleChanged(EventArgs.Empty);
        }

        private void RaiseEnabledChangedEvent()
        {
            if (!IsDisposed)
                OnEnabledChanged(EventArgs.Empty);
        }

        internal void RaiseUpdateEvent(UpdateEventArgs e)
        {
            if (!IsDisposed && !Disposing)
                OnUpdate(e);
        }

        internal void RaisePaintEvent(PaintEventArgs e)
        {
            if (!IsDisposed && !Disposing)
                OnPaint(e);
        }

        private void RaiseReshapeEvent()
        {
            if (!IsDisposed && !Disposing)
                OnReshape(EventArgs.Empty);
        }

        /// <summary>
        /// These input entry points are public, so callers outside the UI assembly can feed events
        /// directly into the widget.
        /// </summary>
        public void RaiseCharacterInputEvent(CharacterInputEventArgs e)
        {
            if (!IsDisposed && !Disposing)
                OnCharacterInput(e);
        }

        public void RaiseKeyPressedEvent(KeyEventArgs e)
        {
            if (!IsDisposed && !Disposing)
                OnKeyPressed(e);
        }

        public void RaiseKeyReleasedEvent(KeyEventArgs e)
        {
            if (!IsDisposed && !Disposing)
                OnKeyReleased(e);
        }

        public void RaiseMouseButtonPressedEvent(MouseButtonEventArgs e)
        {
            if (!IsDisposed && !Disposing)
                OnMouseButtonPressed(e);
        }

        public void RaiseMouseButtonReleasedEvent(MouseButtonEventArgs e)
        {
            if (!IsDisposed && !Disposing)
                OnMouseButtonReleased(e);
        }

        public void RaiseMouseAxisChangedEvent(MouseAxisEventArgs e)
        {
            if (!IsDisposed && !Disposing)
                OnMouseAxisChanged(e);
        }

        public void RaiseControllerButtonPressedEvent(ControllerButtonEventArgs e)
        {
            if (!IsDisposed && !Disposing)
                OnControllerButtonPressed(e);
        }

        public void RaiseControllerButtonReleasedEvent(ControllerButtonEventArgs e)
        {
            if (!IsDisposed && !Disposing)
                OnControllerButtonReleased(e);
        }

        public void RaiseControllerAxisChangedEvent(ControllerAxisEventArgs e)
        {
            if (!IsDisposed && !Disposing)
                OnControllerAxisChanged(e);
        }

        public void RaiseControllerDPadChangedEvent(ControllerDPadEventArgs e)
        {
            if (!IsDisposed && !Disposing)
                OnControllerDPadChanged(e);
        }

        #endregion Events

        #region Class Helper-Methods

        /// <summary>
        /// Clamping adjusts only the right and bottom edges, so left and top are always kept as
        /// given. For example, Move(10, 0, 4, 20) stores right 10 and bottom 20, which is a width
        /// of 0 and a height of 20.
        /// </summary>
        private void Move(int left, int top, int right, int bottom)
        {
            right = left + System.Math.Max(right - left, 0);
            bottom = top + System.Math.Max(bottom - top, 0);
            // BoundsChanged fires only when at least one edge differs after clamping, so
            // reassigning the same bounds is silent.
            if ((left_ != left) || (top_ != top) ||
                (right_ != right) || (bottom_ != bottom))
            {
                left_ = left;
                top_ = top;
                right_ = right;
                bottom_ = bottom;
                RaiseBoundsChangedEvent();
            }
        }

        #endregion Class Helper-Methods
    }
}
