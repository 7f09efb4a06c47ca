/*
 * Handler signature taking the raising object and its TaskEventArgs.
 */
namespace ReefShot.ObjectSystem
{
    public delegate void TaskEventHandler(object sender, TaskEventArgs e);
}
