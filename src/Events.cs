/*
 * Raises KeyDown, with InputHelper.Helper as sender, for each key InputHelper.Update finds newly
 * pressed.
 */
using System;
using Microsoft.Xna.Framework.Input;

namespace SvLib
{
    public static class Events
    {
        public static event EventHandler<EventArgs.KeyDown> KeyDown;

        internal static void InvokeKeyDown(Keys key)
        {
            KeyDown?.Invoke(InputHelper.Helper, new EventArgs.KeyDown(key));
        }
    }
}
