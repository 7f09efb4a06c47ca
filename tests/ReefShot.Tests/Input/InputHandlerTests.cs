/*
 * Drives InputHandler and ReefShotGame through a test Window whose methods raise key and mouse
 * events directly. Events wait until Capture, which fires KeyPressed, ButtonPressed and
 * AxisChanged and updates the static queries such as IsKeyDown, IsButtonDown and GetAxisRelative.
 * Each handler is made current before those queries are read. The last test lets the game create
 * its own bindings and moves the real system pointer.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Engine.Input;
using Engine.Math;
using Xunit;

namespace ReefShot.Tests.Input
{
    // The game reads the keyboard and mouse of its window through an InputHandler made on the
    // window's handle: events come out of Capture, once per frame, as key codes, bound actions
    // and axes that menus and the diver's controls poll.
    public class InputHandlerTests
    {
        [Fact]
        public void KeysOfTheWindowReachTheHandlerAndItsBindingsOnCapture()
        {
            using (var window = new Window())
            using (var input = new InputHandler(window.Handle, window.Handle))
            {
                input.MakeCurrent();
                input.AddKeyboardBinding("Up", KeyCode.Space);
                input.AddKeyboardBinding("Emergency", KeyCode.LeftShift);
                var keys = new List<KeyCode>();
                var buttons = new List<string>();
                input.KeyPressed += (sender, e) => keys.Add(e.KeyCode);
                input.ButtonPressed += (sender, e) => buttons.AddRange(e.Bindings);

                window.Key(Keys.Space, true);
                // Space goes down twice with no release in between, yet only one Space reaches the
                // KeyPressed list after Capture.
                window.Key(Keys.Space, true);
                window.Key(Keys.ShiftKey, true);
                Assert.Empty(keys);
                Assert.False(InputHandler.IsKeyDown(KeyCode.Space));

                input.Capture();
                // The ShiftKey event comes out as KeyCode.LeftShift, and the keys and their
                // bindings are reported in the order they were pressed.
                Assert.Equal(new List<KeyCode> { KeyCode.Space, KeyCode.LeftShift }, keys);
                Assert.Equal(new[] { "Up", "Emergency" }, buttons);
                Assert.True(InputHandler.IsButtonDown("Emergency"));
                Assert.True(InputHandler.IsKeyDown(KeyCode.LShift));

                window.Key(Keys.ShiftKey, false);
                input.Capture();
                Assert.False(InputHandler.IsButtonDown("Emergency"));
                // Only Shift was released, so Up, which is bound to the still-held Space, stays
                // down.
                Assert.True(InputHandler.IsButtonDown("Up"));

                input.ClearBindings();
                // Clearing the bindings drops the button state even though Space is still held.
                Assert.False(InputHandler.IsButtonDown("Up"));
            }
        }

        [Fact]
        public void MouseMotionGivesNormalizedPositionAndRelativeAxes()
        {
            using (var window = new Window { ClientSize = new System.Drawing.Size(200, 100) })
            using (var input = new InputHandler(window.Handle, window.Handle))
            {
                input.MakeCurrent();
                input.AddMouseAxisBinding("YawRel", Axis.X);
                var axes = new List<int>();
                input.AxisChanged += (sender, e) => axes.Add(e.Relative);
                // This first move and Capture set the starting point, so the next relative value
                // counts from (100, 50).
                window.Move(100, 50);
                input.Capture();

                window.Move(150, 25);
                input.Capture();
                Assert.Equal(0.5f, InputHandler.GetMouseAxisAbsoluteNormalized(Axis.X), 3);
                Assert.Equal(0.5f, InputHandler.GetMouseAxisAbsoluteNormalized(Axis.Y), 3);
                // Relative X for this capture is 150 - 100 = 50.
                Assert.Equal(50, InputHandler.GetAxisRelative("YawRel"));
                Assert.Equal(50, axes[axes.Count - 1]);

                input.Capture();
                // With no move since the last Capture, the relative value returns to 0; it covers
                // one capture and does not accumulate.
                Assert.Equal(0, InputHandler.GetAxisRelative("YawRel"));
            }
        }

        [Fact]
        public void MouseLookGoesOnPastTheWindowsEdgeWhileTheCursorStaysInTheMouseArea()
        {
            using (var window = new Window { ClientSize = new System.Drawing.Size(400, 300) })
            using (var game = new ReefShotGame(window.Handle, ReefShotOptions.Instance, false))
            {
                window.Show();
                // The pointer starts at the center of the 400×300 client area.
                Cursor.Position = window.PointToScreen(new System.Drawing.Point(200, 150));
                // A zero push raises a move where the pointer already is, so the relative values
                // in the loop count from that point.
                window.Push(0, 0);
                int yaw = 0, pitch = 0;
                for (int i = 0; i < 20; i++)
                {
                    window.Push(40, 20);
                    game.Update();
                    yaw += InputHandler.GetAxisRelative("YawRel");
                    pitch += InputHandler.GetAxisRelative("PitchRel");
                }

                // Twice the window's width and more than its height, while the game's cursor
                // stops at the mouse area's edge and comes back from there at once.
                Assert.Equal(800, yaw);
                // The totals are exactly 20 × 40 and 20 × 20, the sum of all the pushes, so none
                // of the motion is lost at the edge.
                Assert.Equal(400, pitch);
                var area = game.Renderer.Viewport;
                // The game's absolute cursor stops on the last pixel of the renderer's viewport,
                // at Width - 1 and Height - 1.
                Assert.Equal(area.Width - 1, InputHandler.GetMouseAxisAbsolute(Axis.X));
                Assert.Equal(area.Height - 1, InputHandler.GetMouseAxisAbsolute(Axis.Y));

                window.Push(-40, 0);
                game.Update();
                // A single push of -40 moves it from Width - 1 to Width - 41, with no excess
                // motion to work off first.
                Assert.Equal(area.Width - 41, InputHandler.GetMouseAxisAbsolute(Axis.X));
            }
        }
    }
}
