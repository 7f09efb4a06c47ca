using System;
using Engine.Graphics;
using Engine.Imaging;
using Engine.Input;

namespace Engine.UserInterface
{
    /// <summary>
    /// A widget that raises Click when it is clicked, or when Enter or Space is released while it
    /// has the focus. A toggle button flips its ToggleState on each click. A button made from
    /// layers of the page's geometry shows its normal or hover layer (the checked ones while
    /// toggled on).
    /// </summary>
    public class Button : Label
    {
        #region Class Data

        private ButtonStyle style_ = ButtonStyle.Normal;
        private bool toggleState_;
        private Color3? textColorFocused_;

        private GeometryLayer normalLayer_;
        private GeometryLayer normalCheckedLayer_;
        private GeometryLayer hoverLayer_;
        private GeometryLayer hoverCheckedLayer_;

        #endregion Class Data

        #region Class Events

        public event EventHandler ToggleStateChanged;

        #endregion Class Events

        #region Class Creation/Destruction

        public Button(string textId, int x, int y, int width, int height)
            : base(textId, x, y, width, height)
        {
            PlayHoverSound = true;
            PlayClickSound = true;
        }

        /// <summary>
        /// Creates a button over a normal layer that shows a hover layer while it has the focus.
        /// </summary>
        public static Button FromGeometryLayers(GeometryLayer normal, GeometryLayer hover)
        {
            return FromGeometryLayers(normal, normal, hover, hover);
        }

        /// <summary>
        /// Creates a button over a normal layer, with the layers shown while it has the focus
        /// and while it is toggled on.
        /// </summary>
        public static Button FromGeometryLayers(GeometryLayer normal, GeometryLayer normalChecked,
            GeometryLayer hover, GeometryLayer hoverChecked)
        {
            Button button = new Button(null, normal.X, normal.Y, normal.Width, normal.Height);
            button.normalLayer_ = normal;
            button.normalCheckedLayer_ = normalChecked;
            button.hoverLayer_ = hover;
            button.hoverCheckedLayer_ = hoverChecked;
            button.UpdateLayers();
            return button;
        }

        #endregion Class Creation/Destruction

        #region Class Properties

        public ButtonStyle Style
        {
            get { return style_; }
            set { style_ = value; }
        }

        /// <summary>
        /// Gets or sets whether a toggle button is on.
        /// </summary>
        public bool ToggleState
        {
            get { return toggleState_; }
            set
            {
                if (toggleState_ != value)
                {
                    toggleState_ = value;
                    UpdateLayers();
                    if (ToggleStateChanged != null)
                        ToggleStateChanged(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Gets or sets the text color while the button has the focus; the text color if unset.
        /// </summary>
        public Color3 TextColorFocused
        {
            get { return textColorFocused_.HasValue ? textColorFocused_.Value : GetCurrentTextColor(); }
            set { textColorFocused_ = value; }
        }

        #endregion Class Properties

        #region Class Event-Methods

        protected override Color3 GetCurrentTextColor()
        {
            return IsFocused && textColorFocused_.HasValue ? textColorFocused_.Value : base.GetCurrentTextColor();
        }

        protected override void OnClick(EventArgs e)
        {
            if (style_ == ButtonStyle.Toggle)
                ToggleState = !toggleState_;
            base.OnClick(e);
        }

        protected override void OnKeyReleased(KeyEventArgs e)
        {
            base.OnKeyReleased(e);
            if (!e.Handled && IsFocused && Visible && Enabled &&
                (e.KeyCode == KeyCode.Enter || e.KeyCode == KeyCode.Space))
            {
                e.Handled = true;
                if (PlayClickSound && Menu != null)
                    Menu.PlayClickSound();
                RaiseClickEvent();
            }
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

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            UpdateLayers();
        }

        protected override void OnUpdate(Framework.UpdateEventArgs e)
        {
            base.OnUpdate(e);
            UpdateLayers();
        }

        #endregion Class Event-Methods

        #region Class Helper-Methods

        /// <summary>
        /// Shows the one layer that fits the state and hides the others; all are hidden while the
        /// button is hidden.
        /// </summary>
        private void UpdateLayers()
        {
            if (normalLayer_ == null)
                return;
            GeometryLayer shown = null;
            if (Visible)
            {
                bool hover = IsFocused && Enabled;
                shown = toggleState_ ? (hover ? hoverCheckedLayer_ : normalCheckedLayer_) : (hover ? hoverLayer_ : normalLayer_);
            }
            foreach (GeometryLayer layer in new GeometryLayer[] { normalLayer_, normalCheckedLayer_, hoverLayer_, hoverCheckedLayer_ })
                layer.Visible = layer == shown;
        }

        #endregion Class Helper-Methods
    }
}
