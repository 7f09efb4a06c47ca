namespace ReefShot
{
    /// <summary>
    /// Allows setting of antialiasing mode.
    /// </summary>
    public enum AntialiasingMode
    {
        /// <summary>
        /// No antialiasing.
        /// </summary>
        None = 0,

        /// <summary>
        /// 2X multisampling (MSAA 2X).
        /// </summary>
        Msaa2x = 2,

        /// <summary>
        /// 4X multisampling (MSAA 4X).
        /// </summary>
        Msaa4x = 4,

        /// <summary>
        /// 6X multisampling (MSAA 6X).
        /// </summary>
        Msaa6x = 6,

        /// <summary>
        /// 8X multisampling (MSAA 8X).
        /// </summary>
        Msaa8x = 8,
    };
}
