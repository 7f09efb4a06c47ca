using System;
using Engine.Framework;
using Engine.Graphics;
using Engine.Input;

namespace Engine.UserInterface
{
    /// <summary>
    /// A widget that picks a value in a range by dragging a handle along a bar with the left
    /// mouse button, or by the Left and Right keys while it has the focus. It is made from layers
    /// of the page's geometry: a background, a bar and a handle, each with a hover layer shown
    /// while the slider has the focus.
    /// </summary>
    public class Slider : Label
    {
        #region Class Data

        private const int keySteps_ = 20;

        private float minimum_;
        private float maximum_ = 1.0f;
        private float value_;
        private bool dragging_;

        private GeometryLayer backgroundLayer_;
        private GeometryLayer backgroundHoverLayer_;
        private GeometryLayer barLayer_;
        private GeometryLayer barHoverLayer_;
        private GeometryLayer handleLayer_;
        private GeometryLayer handleHoverLayer_;

        #endregion Class Data

        #region Class Events

        public event EventHandler ValueChanged;

        #endregion Class Events

        #region Class Creation/Destruction

        private Slider(GeometryLayer background)
            : base(null, background.X, background.Y, background.Width, background.Height)
        {
            PlayHoverSound = true;
        }

        /// <summary>
        /// Creates a slider over a background layer; the handle moves along the bar layer.
        /// </summary>
        public static Slider FromGeometryLayers(GeometryLayer background, GeometryLayer backgroundHover,
            GeometryLayer bar, GeometryLayer barHover, GeometryLayer handle, GeometryLayer handleHover)
        {
            Slider slider = new Slider(background);
            slider.backgroundLayer_ = background;
            slider.backgroundHoverLayer_ = backgroundHover;
            slider.barLayer_ = bar;
            slider.barHoverLayer_ = barHover;
            slider.handleLayer_ = handle;
            slider.handleHoverLayer_ = handleHover;
            slider.UpdateLayers();
            return slider;
        }

        #endregion Class Creation/Destruction

        #region Class Properties

        /// <summary>
        /// Gets or sets the value, kept within the range.
        /// </summary>
        public float Value
        {
            get { return value_; }
            set
            {
                value = System.Math.Max(minimum_, System.Math.Min(maximum_, value));
                if (value_ != value)
                {
                    value_ = value;
                    UpdateLayers();
                    if (ValueChanged != null)
                        ValueChanged(this, EventArgs.Empty);
                }
            }
        }

        #endregion Class Properties

        #region Class Methods

        /// <summary>
        /// Sets the range of the value; the value is moved into it.
        /// </summary>
        public void SetRange(float minimum, float maximum)
        {
            minimum_ = minimum;
            maximum_ = maximum;
            Value = value_;
        }

        #endregion Class Methods

        #region Class Event-Methods

        protected override void OnMouseButtonPressed(MouseButtonEventArgs e)
        {
            base.OnMouseButtonPressed(e);
            if (e.MouseButton == MouseButton.Left && Visible && Enabled)
            {
                dragging_ = true;
                DragTo(Page.MouseX);
            }
        }

        protected override void OnMouseButtonReleased(MouseButtonEventArgs e)
        {
            base.OnMouseButtonReleased(e);
            if (e.MouseButton == MouseButton.Left)
                dragging_ = false;
        }

        protected override void OnKeyPressed(KeyEventArgs e)
        {
            base.OnKeyPressed(e);
            if (!e.Handled && IsFocused && Visible && Enabled &&
                (e.KeyCode == KeyCode.Left || e.KeyCode == KeyCode.Right))
            {
                e.Handled = true;
                float step = (maximum_ - minimum_) / keySteps_;
                Value = value_ + (e.KeyCode == KeyCode.Right ? step : -step);
            }
        }

        /// <summary>
        /// Follows the mouse while dragging, until the left button is up.
        /// </summary>
        protected override void OnUpdate(UpdateEventArgs e)
        {
            base.OnUpdate(e);
            if (dragging_)
            {
                if (Page != null && Enabled && InputHandler.IsMouseButtonDown(MouseButton.Left))
                    DragTo(Page.MouseX);
                else
                    dragging_ = false;
            }
            UpdateLayers();
        }

        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
            UpdateLayers();
        }

        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);
            UpdateLayers();
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            UpdateLayers();
        }

        #endregion Class Event-Methods

        #region Class Helper-Methods

        /// <summary>
        /// Sets the value for a position along the bar.
        /// </summary>
        private void DragTo(int x)
        {
            if (barLayer_.Width > 0)
                Value = minimum_ + (maximum_ - minimum_) * (x - barLayer_.Left) / barLayer_.Width;
        }

        /// <summary>
        /// Centres the handle on the value's place along the bar and shows the normal or hover
        /// layers; all are hidden while the slider is hidden.
        /// </summary>
        private void UpdateLayers()
        {
            if (backgroundLayer_ == null)
                return;
            float t = maximum_ > minimum_ ? (value_ - minimum_) / (maximum_ - minimum_) : 0.0f;
            int x = barLayer_.Left + (int)System.Math.Round(t * barLayer_.Width);
            handleLayer_.SetLocation(x - handleLayer_.Width / 2, handleLayer_.Y);
            handleHoverLayer_.SetLocation(x - handleHoverLayer_.Width / 2, handleHoverLayer_.Y);

            bool hover = Visible && IsFocused && Enabled;
            SetVisible(backgroundLayer_, backgroundHoverLayer_, hover);
            SetVisible(barLayer_, barHoverLayer_, hover);
            SetVisible(handleLayer_, handleHoverLayer_, hover);
        }

        private void SetVisible(GeometryLayer normal, GeometryLayer hover, bool showHover)
        {
            normal.Visible = false;
            hover.Visible = false;
            if (Visible)
                (showHover ? hover : normal).Visible = true;
        }

        #endregion Class Helper-Methods
    }
}
