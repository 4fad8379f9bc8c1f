using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using StardewValley;
using StardewValley.Menus;
using SvLib;

namespace SmartMod.Menus
{
    /// <summary>
    /// 設定窗口: a row for every setting of Data. A click flips a switch, or makes a key binding
    /// wait for the next key press; every change is stored in config.json at once.
    /// </summary>
    public class SmartModMenu : IClickableMenu
    {
        private const int RowHeight = 20;
        private Config.Field waitingField;

        public SmartModMenu() : base(Game1.graphics.GraphicsDevice.Viewport.Width / 2 - 300, Game1.tileSize / 2, 600, Config.Fields.Count * RowHeight + Game1.tileSize / 2)
        {
        }

        // As Data says, ids from 0xA0 up are key bindings; the others are true/false switches.
        private static bool IsKeyBinding(Config.Field field)
        {
            return field.Id >= 0xA0;
        }

        public override void receiveLeftClick(int x, int y, bool playSound = true)
        {
            if (x < xPositionOnScreen || x >= xPositionOnScreen + width || y < yPositionOnScreen + Game1.tileSize / 4) { return; }
            int row = (y - yPositionOnScreen - Game1.tileSize / 4) / RowHeight;
            if (row >= Config.Fields.Count) { return; }
            var field = Config.Fields[row];
            if (IsKeyBinding(field)) { waitingField = field; }
            else { field.Value = !field.ToBool; }
        }

        public override void receiveKeyPress(Keys key)
        {
            if (waitingField == null) { base.receiveKeyPress(key); return; }
            // A modifier waits for the key it is held with.
            if (key == Keys.LeftShift || key == Keys.RightShift || key == Keys.LeftControl || key == Keys.RightControl || key == Keys.LeftAlt || key == Keys.RightAlt) { return; }
            waitingField.Value = string.Join("+", InputHelper.PressedKeys(key));
            waitingField = null;
        }

        public override void draw(SpriteBatch b)
        {
            drawTextureBox(b, Game1.menuTexture, new Rectangle(0, 256, 60, 60), xPositionOnScreen, yPositionOnScreen, width, height, Color.White, 1f, true);
            for (int i = 0; i < Config.Fields.Count; i++)
            {
                var field = Config.Fields[i];
                string value = field == waitingField ? "..." : field.Value.ToString();
                var position = new Vector2(xPositionOnScreen + Game1.tileSize / 4, yPositionOnScreen + Game1.tileSize / 4 + RowHeight * i);
                Utility.drawTextWithShadow(b, $"{field.DisplayName}: {value}", Game1.smallFont, position, Game1.textColor);
            }
        }
    }
}
