/*
 * How a game world ends: abandoned, replayed, or completed, as chosen on the debriefing page.
 */
namespace ReefShot
{
    public enum WorldFinishStatus
    {
        Abandon,
        Replay,
        Complete,
    }
}
