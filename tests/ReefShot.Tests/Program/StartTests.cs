using System.Windows.Forms;
using Engine.Input;
using Xunit;

namespace ReefShot.Tests.Program
{
    // The main window creates the game on its handle (MainForm); with no start state named on the
    // command line the game opens the main menu, whose intro a click skips to the title page.
    public class StartTests
    {
        [Fact]
        public void TheGameStartsOnTheIntroAndAClickLeadsToTheTitlePage()
        {
            using (var form = new Form())
            using (var game = new ReefShotGame(form.Handle, ReefShotOptions.Instance, false))
            {
                game.RaiseLoadEvent();
                var state = Assert.IsType<ReefShotMenuState>(game.GameState);
                game.Update();
                game.Paint();
                Assert.IsType<Intro>(state.Menu.ActivePage);

                state.RaiseMouseButtonReleasedEvent(new MouseButtonEventArgs(MouseButton.Left));
                game.Update();
                game.Paint();
                Assert.IsType<TitlePage>(state.Menu.ActivePage);
                Assert.False(game.IsFinished);
            }
        }
    }
}
