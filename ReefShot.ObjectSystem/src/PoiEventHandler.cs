/*
 * Handler signature taking the raising object and its PoiEventArgs.
 */
namespace ReefShot.ObjectSystem
{
    public delegate void PoiEventHandler(object sender, PoiEventArgs e);
}
