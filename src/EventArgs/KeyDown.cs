/*
 * Carries the key that went down to each Events.KeyDown handler.
 */
using Microsoft.Xna.Framework.Input;

namespace SvLib.EventArgs
{
    public class KeyDown : System.EventArgs
    {
        public Keys Key { get; }

        public KeyDown(Keys key)
        {
            Key = key;
        }
    }
}
