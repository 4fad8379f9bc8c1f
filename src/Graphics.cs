using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using StardewValley;

namespace SvLib
{
    public static class Graphics
    {
        public static SpriteBatch SpriteBatch => Game1.spriteBatch;
        public static GraphicsDevice Device => Game1.graphics.GraphicsDevice;
        public static float ZoomLevel => Game1.zoomLevel;

        /// <summary>
        /// Draws the mouse cursor where the mouse is, above what was drawn before.
        /// </summary>
        public static void DrawCursor(SpriteBatch sB)
        {
            sB.Draw(Game1.mouseCursors, Mouse.GetState().Position.ToVector2(), Color.White);
        }
    }
}
