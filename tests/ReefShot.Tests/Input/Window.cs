using System.Windows.Forms;

namespace ReefShot.Tests.Input
{
    // The game's window, whose key and mouse events a test raises: the InputHandler made on its
    // handle turns them into the engine's input.
    sealed class Window : Form
    {
        public void Key(Keys key, bool down)
        {
            if (down)
                OnKeyDown(new System.Windows.Forms.KeyEventArgs(key));
            else
                OnKeyUp(new System.Windows.Forms.KeyEventArgs(key));
        }

        public void Move(int x, int y)
        {
            OnMouseMove(new MouseEventArgs(MouseButtons.None, 0, x, y, 0));
        }

        // Moves the system pointer of the shown window by (dx, dy) from wherever it is and raises
        // the move where it lands.
        public void Push(int dx, int dy)
        {
            var point = PointToClient(Cursor.Position);
            point.Offset(dx, dy);
            Cursor.Position = PointToScreen(point);
            Move(point.X, point.Y);
        }
    }
}
