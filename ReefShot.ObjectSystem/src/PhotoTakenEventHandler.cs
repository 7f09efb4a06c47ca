/*
 * Handler signature taking the raising object and its PhotoTakenEventArgs.
 */
namespace ReefShot.ObjectSystem
{
    public delegate void PhotoTakenEventHandler(object sender, PhotoTakenEventArgs e);
}
