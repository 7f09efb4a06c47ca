namespace Engine.Framework
{
    using System;
    using Engine.Graphics;

    /// <summary>
    /// Defines the arguments for a graphic subsystem paint event that takes graphic
    /// rendering context.
    /// </summary>
    public sealed class PaintEventArgs : EventArgs
    {
        private Renderer renderer_;

        /// <summary>
        /// Initializes a new instance of the <see cref="PaintEventArgs"/> class with
        /// specified renderer value.
        /// </summary>
        public PaintEventArgs(Renderer renderer)
        {
            // The renderer is stored as given with no null check; handlers get it unchanged
            // through the Renderer property.
            this.renderer_ = renderer;
        }

        /// <summary>
        /// Gets the <see cref="Renderer"/> value.
        /// </summary>
        public Renderer Renderer { get { return renderer_; } }
    }
}
