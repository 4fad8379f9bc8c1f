using System;
using System.Collections.Generic;
using System.Linq;
using StardewValley;
using StardewValley.Menus;
namespace SvLib
{
    public static class Inventory
    {
        public static bool AddItem(InventoryMenu inventory, Item item, int intSize, bool isContainer=false)
        {
            // A full container gets one extra null slot appended first, so it still has an empty
            // slot to fill; the slot is added even when intSize never reaches it.
            if (isContainer && !inventory.actualInventory.Contains(null)) inventory.actualInventory.Add(null);
            // Only the first intSize slots are scanned; intSize above the list count throws, and
            // if no slot is null the item is not added and false is returned.
            for (int c = 0; c < intSize; c++)
            {
                if (!inventory.actualInventory[c].IsNull()) continue;
                Utility.addItemToInventory(item, c, inventory.actualInventory, inventory.onAddItem);
                return true;
            }
            return false;
        }
        public static bool RemoveItem(InventoryMenu inventory, Item item, int intSize, bool isContainer = false)
        {
            for (int c = 0; c < intSize; c++)
            {
                // Matches by reference through Same, so an equal but distinct stack is not
                // removed; only the first match is taken.
                if (inventory.actualInventory[c].IsNull() || !inventory.actualInventory[c].Same(item)) continue;
                Utility.removeItemFromInventory(c, inventory.actualInventory);
                break;
            }
            return true;
        }
        /// <summary>
        /// 取物品欄格數
        /// </summary>
        /// <param name="isPlayer">取得玩家的value</param>
        public static int GetSpots(bool isPlayer = false)
        {
            if (isPlayer) return Game1.player.MaxItems;
            // Non-player inventories are taken as 36 slots, three lines of 12.
            return 36;
        }
        public static int GetSpotsFree(InventoryMenu inventory, bool isPlayer = false)
        {
            if (isPlayer) return Game1.player.freeSpotsInInventory();
            // Counts non-null entries over the whole list, so a container grown by AddItem can
            // yield a negative count.
            return GetSpots() - (inventory.actualInventory.Count(item => !item.IsNull()));
        }
        public static int GetSpotsLine(int intLine=1)
        {
            return 12 * intLine;
        }
        public static int GetPlayerLevel()
        {
            // Player capacity in lines of 12, for example 36 slots give 3.
            return GetSpots(true) / GetSpotsLine();
        }
        /// <summary>
        /// 取顯示玩家背包的物品欄: a chest's, a shop's, the game menu's inventory page's, or the
        /// inventory menu itself.
        /// </summary>
        public static InventoryMenu GetInventory(IClickableMenu menu)
        {
            if (menu is InventoryMenu inventory) return inventory;
            if (menu is ItemGrabMenu grabMenu) return grabMenu.inventory;
            if (menu is ShopMenu shopMenu) return shopMenu.inventory;
            if (menu is GameMenu gameMenu) return gameMenu.GetGameMenuPage().OfType<InventoryPage>().First().inventory;
            return null;
        }
        /// <summary>
        /// 是否為相同位置
        /// </summary>
        /// <param name="itemSelf">項目自己</param>
        /// <param name="itemTraget">項目目標</param>
        public static bool Same(this Item itemSelf, Item itemTraget)
        {
            // Reference equality, not a comparison of contents.
            return (itemSelf == itemTraget);
        }
        public static bool SameKind(this Item itemSelf, Item itemTraget)
        {
            // All five must agree; quality casts to StardewValley.Object, so a non-Object item
            // throws here.
            return (itemSelf.Name == itemTraget.Name &&
                    itemSelf.quality() == itemTraget.quality() &&
                    itemSelf.parentSheetIndex == itemTraget.parentSheetIndex &&
                    itemSelf.salePrice() == itemTraget.salePrice() &&
                    itemSelf.canStackWith(itemTraget));
        }
        public static bool CanStack(this Item item)
        {
            // True only for a maximum stack size of 3 or more.
            return (item.maximumStackSize() > 2);
        }
        public static bool IsFull(this Item item)
        {
            // Exact equality, so a stack above the maximum is not reported full.
            return (item.maximumStackSize() == item.Stack);
        }
        public static bool IsNull(this Item item)
        {
            return (item == null);
        }
        public static void AddStack(this Item item, int stack)
        {
            // No bound check; the stack may pass the maximum or drop below zero.
            item.Stack += stack;
        }
        public static void RemoveStack(this Item item, int stack)
        {
            item.Stack -= stack;
        }
        public static void SetStack(this Item item, int stack)
        {
            item.Stack = stack;
        }
        public static void MaxStack(this Item item)
        {
            item.Stack = item.GetMaxStack();
        }
        public static int GetMaxStack(this Item item)
        {
            return item.maximumStackSize();
        }
        public static int quality(this Item item)
        {
            // Throws InvalidCastException when the item is not a StardewValley.Object.
            return ((StardewValley.Object)item).quality;
        }
    }
}
