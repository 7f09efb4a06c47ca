/*
 * Whether a level is unavailable, available to play, or completed.
 */
namespace ReefShot
{
    public enum LevelStatus
    {
        Unavailable,
        Available,
        Completed,
    }
}
