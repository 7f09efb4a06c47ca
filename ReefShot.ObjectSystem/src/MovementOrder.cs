/*
 * Names the movement behaviours an object can be ordered to follow.
 */
namespace ReefShot.ObjectSystem
{
    public enum MovementOrder
    {
        Idle,
        Wander,
        Seek,
        Pursuit,
        FollowWaypoints,
        RandomWaypoints,
        None,
    }
}
