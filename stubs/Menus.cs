// Stand-in for the game's menus (StardewValley.Menus): the base menu, the inventory, chest, game and
// shop menus and the game menu's pages that the project tests for. Each draws a plain box.
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace StardewValley.Menus
{
    public abstract class IClickableMenu
    {
        public int xPositionOnScreen, yPositionOnScreen, width, height;

        protected IClickableMenu(int x, int y, int width, int height)
        {
            xPositionOnScreen = x;
            yPositionOnScreen = y;
            this.width = width;
            this.height = height;
        }

        // The game's menus are 832x576, in the middle of the 1280x720 window.
        protected IClickableMenu() : this(224, 72, 832, 576) { }

        public virtual void draw(SpriteBatch b)
        {
            drawTextureBox(b, Game1.menuTexture, new Rectangle(0, 256, 60, 60), xPositionOnScreen, yPositionOnScreen, width, height, Color.White, 1f, true);
        }

        public virtual void receiveLeftClick(int x, int y, bool playSound = true) { }

        public virtual void receiveKeyPress(Keys key)
        {
            if (key == Keys.Escape) Game1.activeClickableMenu = null;
        }

        /// <summary>
        /// Stretches the whole source rectangle over the box and ignores scale; the game's version
        /// cuts it into corners, edges and middle and draws those at that scale.
        /// </summary>
        public static void drawTextureBox(SpriteBatch b, Texture2D texture, Rectangle sourceRect, int x, int y, int width, int height, Color color, float scale = 1f, bool drawShadow = true)
        {
            if (drawShadow) b.Draw(texture, new Rectangle(x - 8, y + 8, width, height), sourceRect, Color.Black * 0.4f);
            b.Draw(texture, new Rectangle(x, y, width, height), sourceRect, color);
        }
    }

    public class ClickableComponent
    {
        public Rectangle bounds;
        public string name;
        public ClickableComponent(Rectangle bounds, string name) { this.bounds = bounds; this.name = name; }
    }

    public class InventoryMenu : IClickableMenu
    {
        public List<Item> actualInventory;
        public Action<Item> onAddItem;
        public InventoryMenu(List<Item> items) { actualInventory = items; }
    }

    public class ItemGrabMenu : IClickableMenu
    {
        public const int source_chest = 1;
        public int source;
        public InventoryMenu inventory = new InventoryMenu(Game1.player.items);
        public Item hoveredItem;
        private InventoryMenu ItemsToGrabMenu;

        public ItemGrabMenu(List<Item> items, int source)
        {
            ItemsToGrabMenu = new InventoryMenu(items);
            this.source = source;
        }
    }

    /// <summary>
    /// Has no draw of its own, so only the base box appears; the game's GameMenu draws the page of
    /// its current tab and the tabs.
    /// </summary>
    public class GameMenu : IClickableMenu
    {
        public int currentTab;
        private List<IClickableMenu> pages = new List<IClickableMenu> { new InventoryPage() };
        private List<ClickableComponent> tabs = new List<ClickableComponent> { new ClickableComponent(new Rectangle(224, 8, 64, 64), "inventory") };
    }

    public class ShopMenu : IClickableMenu
    {
        public InventoryMenu inventory = new InventoryMenu(Game1.player.items);
    }

    public class InventoryPage : IClickableMenu
    {
        public InventoryMenu inventory = new InventoryMenu(Game1.player.items);
    }

    public class SocialPage : IClickableMenu { }
    public class SkillsPage : IClickableMenu { }
    public class OptionsPage : IClickableMenu { }
    public class MapPage : IClickableMenu { }
    public class FarmInfoPage : IClickableMenu { }
    public class ExitPage : IClickableMenu { }
    public class CraftingPage : IClickableMenu { }
    public class CollectionsPage : IClickableMenu { }
    public class CataloguePage : IClickableMenu { }
}
