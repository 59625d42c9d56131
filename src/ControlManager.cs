/*
 * Keeps the mouse state of this frame and the one before, so callers can tell a new left press
 * from a held button; update must run once per frame before the properties are read, and X and Y
 * come from the newest state.
 */
using Microsoft.Xna.Framework.Input;

namespace TheNunBoat
{
    class ControlManager
    {

        private MouseState previous_;
        private MouseState current_;

        public ControlManager()
        {
        }

        public void update(MouseState mouse)
        {
            previous_ = current_;
            current_ = mouse;
        }


        public int X
        {
            get { return current_.X; }
        }

        public int Y
        {
            get { return current_.Y; }
        }

        public bool LeftMouseClicked
        {
            get
            {
                // A new instance reports a click on its first pressed update, because the default
                // previous state is released.
                if (current_.LeftButton == ButtonState.Pressed && previous_.LeftButton != ButtonState.Pressed)
                    return true;
                return false;
            }
        }

        public bool LeftMouseHeld
        {
            get
            {
                if (current_.LeftButton == ButtonState.Pressed)
                    return true;
                return false;
            }
        }
    }
}
