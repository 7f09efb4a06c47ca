using System.Collections.Generic;
using Engine.Input;
using Engine.UserInterface;
using ReefShot.Tests.Graphics;
using Xunit;

namespace ReefShot.Tests.UserInterface
{
    // The menu pages (title, options, pause) take input through Menu -> Page -> widgets: the pointer
    // gives a widget the focus, and keys reach the widgets of the active page.
    public class PageNavigationTests
    {
        private static KeyEventArgs Key(KeyCode keyCode)
        {
            return new KeyEventArgs(keyCode, '\0', default(ModifierKeys));
        }

        // The pointer at normalized (x, y), -1..1 with y up, as InputHandler reports it.
        private static MouseAxisEventArgs Pointer(float x, float y)
        {
            return new MouseAxisEventArgs(0, 0, 0, 0, 0, x, y, 0, 0, 0);
        }

        [Fact]
        public void KeysActOnTheFocusedWidget()
        {
            using (var menu = new Menu())
            {
                var page = new Page();
                page.Width = 200;
                page.Height = 100;
                var clicks = new List<string>();
                var play = new Button("title_menu_play", 0, 0, 100, 50);
                play.Click += delegate { clicks.Add("play"); };
                var quit = new Button("title_menu_quit", 100, 0, 100, 50);
                quit.Click += delegate { clicks.Add("quit"); };
                var caustics = new Button("options_video_caustics", 0, 50, 100, 50);
                caustics.Style = ButtonStyle.Toggle;
                page.Widgets.Add(play);
                page.Widgets.Add(quit);
                page.Widgets.Add(caustics);
                menu.Pages.Add(page);
                menu.ActivePage = page;
                menu.Update(0f, 0f);

                menu.RaiseMouseAxisChangedEvent(Pointer(-0.5f, 0.5f));
                Assert.Same(play, page.FocusedWidget);
                menu.RaiseKeyReleasedEvent(Key(KeyCode.Escape));
                menu.RaiseKeyReleasedEvent(Key(KeyCode.Enter));
                Assert.Equal(new[] { "play" }, clicks);

                menu.RaiseMouseAxisChangedEvent(Pointer(-0.5f, -0.5f));
                var space = Key(KeyCode.Space);
                menu.RaiseKeyReleasedEvent(space);
                Assert.True(space.Handled);
                Assert.True(caustics.ToggleState);

                // A disabled button under the pointer takes no focus and no key.
                quit.Enabled = false;
                menu.RaiseMouseAxisChangedEvent(Pointer(0.5f, 0.5f));
                menu.RaiseKeyReleasedEvent(Key(KeyCode.Enter));
                Assert.Null(page.FocusedWidget);
                Assert.Equal(new[] { "play" }, clicks);
            }
        }

        // Pause -> Help shows the help page's layered image; Escape goes back to the game.
        [Fact]
        public void TheHelpPageShowsItsImageAndEscapeLeavesIt()
        {
            GameRenderer.MakeCurrent();
            using (var menu = new InGameMenu())
            {
                menu.ActivePage = menu.HelpPage;

                Assert.True(menu.HelpPage.Geometry.Layers["Background"].Visible);
                menu.RaiseKeyReleasedEvent(Key(KeyCode.Escape));
                Assert.Null(menu.ActivePage);
            }
        }
    }
}
