/*
 * Handler signature taking the raising object and its ScoreChangedEventArgs.
 */
namespace ReefShot.ObjectSystem
{
    public delegate void ScoreChangedEventHandler(
        object sender, ScoreChangedEventArgs e);
}
