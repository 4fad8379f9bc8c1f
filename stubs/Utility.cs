// Stand-in for the game's Utility: the inventory and text helpers the project calls.
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace StardewValley
{
    public static class Utility
    {
        /// <summary>
        /// Overwrites the slot; the game's version stacks onto or swaps an item already there.
        /// </summary>
        public static void addItemToInventory(Item item, int position, List<Item> items, Action<Item> onAddFunction = null)
        {
            items[position] = item;
            onAddFunction?.Invoke(item);
        }

        public static void removeItemFromInventory(int position, List<Item> items)
        {
            items[position] = null;
        }

        public static void drawTextWithShadow(SpriteBatch b, string text, SpriteFont font, Vector2 position, Color color)
        {
            b.DrawString(font, text, position + new Vector2(2, 2), Color.Black * 0.3f);
            b.DrawString(font, text, position, color);
        }
    }
}
