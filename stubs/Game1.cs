// Stand-in for the farming game itself: a 1280x720 MonoGame window holding the game's static state.
// It raises the mod loader's events (content loaded, key pressed, draw tick), opens the game menu
// (E) and the save's chest (C) and hands keys and left clicks to the open menu. Plain boxes, no art.
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using StardewModdingAPI.Events;
using StardewValley.Menus;

namespace StardewValley
{
    public class SoundBank
    {
        // No sound here: the cue is written to the console.
        public void PlayCue(string name) => Console.WriteLine($"sound: {name}");
    }

    public class Game1 : Game
    {
        public static bool hasLoadedGame;
        public static IClickableMenu activeClickableMenu;
        public static Farmer player;
        public static List<Item> chest = new List<Item>();
        public static SoundBank soundBank = new SoundBank();
        public static SpriteFont smallFont;
        public static int tileSize = 64;
        public static GraphicsDeviceManager graphics;
        public static SpriteBatch spriteBatch;
        public static Texture2D menuTexture;
        public static Texture2D mouseCursors;
        public static MouseState oldMouseState;
        public static Color textColor = new Color(34, 17, 34);
        public static float zoomLevel = 1f;
        private KeyboardState oldKeyboardState;

        public Game1()
        {
            graphics = new GraphicsDeviceManager(this) { PreferredBackBufferWidth = 1280, PreferredBackBufferHeight = 720 };
        }

        private Texture2D Blank(int width, int height, Color color)
        {
            var texture = new Texture2D(GraphicsDevice, width, height);
            texture.SetData(Enumerable.Repeat(color, width * height).ToArray());
            return texture;
        }

        protected override void LoadContent()
        {
            spriteBatch = new SpriteBatch(GraphicsDevice);
            menuTexture = Blank(64, 320, Color.Wheat);
            mouseCursors = Blank(8, 8, Color.White);
            // Every printable ASCII character is an 8x16 blank glyph.
            var chars = Enumerable.Range(32, 95).Select(c => (char)c).ToList();
            var glyph = chars.Select(c => new Rectangle(0, 0, 8, 16)).ToList();
            smallFont = new SpriteFont(Blank(8, 16, Color.Transparent), glyph, glyph, chars, 18, 0, chars.Select(c => new Vector3(0, 8, 0)).ToList(), '?');
            GameEvents.InvokeLoadContent();
        }

        protected override void Update(GameTime gameTime)
        {
            var keyboard = Keyboard.GetState();
            foreach (var key in keyboard.GetPressedKeys().Where(oldKeyboardState.IsKeyUp))
            {
                ControlEvents.InvokeKeyPressed(key);
                if (activeClickableMenu != null) activeClickableMenu.receiveKeyPress(key);
                else if (key == Keys.E) activeClickableMenu = new GameMenu();
                else if (key == Keys.C) activeClickableMenu = new ItemGrabMenu(chest, ItemGrabMenu.source_chest);
            }
            oldKeyboardState = keyboard;
            var mouse = Mouse.GetState();
            if (mouse.LeftButton == ButtonState.Pressed && oldMouseState.LeftButton == ButtonState.Released)
                activeClickableMenu?.receiveLeftClick(mouse.X, mouse.Y);
            oldMouseState = mouse;
            base.Update(gameTime);
        }

        protected override void Draw(GameTime gameTime)
        {
            GraphicsDevice.Clear(Color.DarkGreen);
            spriteBatch.Begin();
            activeClickableMenu?.draw(spriteBatch);
            spriteBatch.End();
            GraphicsEvents.InvokeDrawTick();
            base.Draw(gameTime);
        }
    }
}
