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
    }
}
