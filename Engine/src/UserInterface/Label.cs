using System;
using Engine.Framework;
using Engine.Graphics;
using Engine.Imaging;

namespace Engine.UserInterface
{
    /// <summary>
    /// A widget that shows a text: a literal text, or a string of the project's string table
    /// named by its id.
    /// </summary>
    public class Label : Widget
    {
        #region Class Data

        private string textId_;
        private string text_;
        private RenderableFont font_;
        private TextAlignment textAlignment_ = TextAlignment.Default;
        private TextAlignment textLocation_ = TextAlignment.Default;
        private Color3 textColor_ = Color3.White;
        private int textOffsetX_;
        private int textOffsetY_;

        #endregion Class Data

        #region Class Creation/Destruction

        public Label(string textId, int x, int y, int width, int height)
            : base(x, y, width, height)
        {
            textId_ = textId;
        }

        /// <summary>
        /// Creates a label over a layer, grown by dx on the left and right and by dy on the top
        /// and bottom (shrunk for negative values).
        /// </summary>
        public static Label FromGeometryLayer(GeometryLayer layer, int dx, int dy)
        {
            return new Label(null, layer.X - dx, layer.Y - dy, layer.Width + 2 * dx, layer.Height + 2 * dy);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && font_ != null)
            {
                font_.Dispose();
                font_ = null;
            }
            base.Dispose(disposing);
        }

        #endregion Class Creation/Destruction

        #region Class Properties

        /// <summary>
        /// Gets or sets the id of the text in the project's string table; setting it replaces a
        /// literal text.
        /// </summary>
        public string TextId
        {
            get { return textId_; }
            set
            {
                textId_ = value;
                text_ = null;
            }
        }

        /// <summary>
        /// Gets or sets the text shown; setting it replaces the text id.
        /// </summary>
        public string Text
        {
            get { return textId_ != null ? Project.StringTable.GetValue(textId_) : text_; }
            set
            {
                text_ = value;
                textId_ = null;
            }
        }

        /// <summary>
        /// Gets or sets the font, owned by the widget; without one the page's font is used.
        /// </summary>
        public RenderableFont Font
        {
            get { return font_; }
            set
            {
                if (font_ != value)
                {
                    if (font_ != null)
                        font_.Dispose();
                    font_ = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets how the text is aligned in its box.
        /// </summary>
        public TextAlignment TextAlignment
        {
            get { return textAlignment_; }
            set { textAlignment_ = value; }
        }

        /// <summary>
        /// Gets or sets where the text box lies: on the widget (Default, Center), or next to it
        /// (Top, Bottom, Left, Right).
        /// </summary>
        public TextAlignment TextLocation
        {
            get { return textLocation_; }
            set { textLocation_ = value; }
        }

        #endregion Class Properties

        #region Class Methods

        public void SetTextColor(Color3 color)
        {
            textColor_ = color;
        }

        /// <summary>
        /// Moves the text box by an offset from where TextLocation puts it.
        /// </summary>
        public void SetTextOffset(int x, int y)
        {
            textOffsetX_ = x;
            textOffsetY_ = y;
        }

        /// <summary>
        /// Gets the color the text is drawn with now.
        /// </summary>
        protected virtual Color3 GetCurrentTextColor()
        {
            return textColor_;
        }

        #endregion Class Methods

        #region Class Event-Methods

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            string text = Text;
            RenderableFont font = font_ != null ? font_ : (Page != null ? Page.Font : null);
            if (!Visible || font == null || string.IsNullOrEmpty(text))
                return;

            int x = Left + textOffsetX_;
            int y = Top + textOffsetY_;
            if (textLocation_ == TextAlignment.Top)
                y -= Height;
            else if (textLocation_ == TextAlignment.Bottom)
                y += Height;
            else if (textLocation_ == TextAlignment.Left)
                x -= Width;
            else if (textLocation_ == TextAlignment.Right)
                x += Width;
            font.Type(text, x, y, Width, Height, textAlignment_, GetCurrentTextColor(), Enabled ? 1.0f : 0.5f);
        }

        #endregion Class Event-Methods
    }
}
