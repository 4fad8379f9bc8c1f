using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace SvLib
{
    public class InputHelper
    {
        public static InputHelper Helper { get; } = new InputHelper();
        public MouseState CurrentMouseState { get; private set; }
        public MouseState LastMouseState { get; private set; }
        public Point MousePosition => CurrentMouseState.Position;
        private KeyboardState lastKeyboardState;

        /// <summary>
        /// Called once a frame: keeps this frame's and the last frame's mouse, and raises
        /// Events.KeyDown for each key that went down since the last call.
        /// </summary>
        public void Update()
        {
            LastMouseState = CurrentMouseState;
            CurrentMouseState = Mouse.GetState();
            var keyboard = Keyboard.GetState();
            foreach (var key in keyboard.GetPressedKeys().Where(lastKeyboardState.IsKeyUp))
            {
                Events.InvokeKeyDown(key);
            }
            lastKeyboardState = keyboard;
        }

        /// <summary>
        /// The keys held now, plus the given one.
        /// </summary>
        public static List<Keys> PressedKeys(Keys key)
        {
            return Keyboard.GetState().GetPressedKeys().Union(new[] { key }).ToList();
        }
    }
}
