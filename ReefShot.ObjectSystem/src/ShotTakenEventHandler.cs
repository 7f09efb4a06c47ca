/*
 * Handler signature taking the raising object and its ShotTakenEventArgs.
 */
namespace ReefShot.ObjectSystem
{
    public delegate void ShotTakenEventHandler(object sender, ShotTakenEventArgs e);
}
