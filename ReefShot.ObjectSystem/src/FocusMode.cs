namespace ReefShot.ObjectSystem
{
    /// <summary>
    /// Defines how camera focuses at photos.
    /// </summary>
    public enum FocusMode
    {
        /// <summary>
        /// There's no need for focussing. Player is always able to photograph everything from
        /// his not-very-close-shot position.
        /// </summary>
        None,

        /// <summary>
        /// There's no crosshair to be manipulated by player and camera always targets the object
        /// player have locked onto.
        /// </summary>
        Auto,

        /// <summary>
        /// Player has to use crosshair for finding and adjusting focus at objects even though
        /// they are not visible. Must be used for PointsOfInterest photo task.
        /// </summary>
        Manual,
    }
}
