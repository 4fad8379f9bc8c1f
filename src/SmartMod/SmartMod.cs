/*
 * Hooks the mod into the game's content, key and draw events and adds inventory helpers on top of
 * whatever game menu is open. A key press runs each feature whose hotkey switch is on. Each
 * feature then checks the open menu and the pressed chord itself. The features move or merge
 * stacks between the backpack and a chest inventory read through reflection, swap backpack rows,
 * or merge and re-lay-out backpack stacks. Every draw tick opens one sprite batch and draws stat
 * boxes, a lock icon and a column of icon buttons, whose clicks are detected in the same pass and
 * routed to the same actions. The button list and textures are static and built once, and the
 * shared Data.LockHotbar flag makes several actions skip the first backpack row when picking
 * stacks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using StardewModdingAPI;
using StardewModdingAPI.Events;
using StardewValley;
using StardewValley.Menus;
using SvLib;
using SvLib.EventArgs;
using SmartMod.Menus;

namespace SmartMod
{
    public class SmartMod : Mod
    {
        /// <summary>
        /// Filled once in OperateButton_Register, with one entry per 16-pixel cell of the icon
        /// sheet in name order. OperateButton_Draw finds entries by name and rewrites their
        /// Location and Size every frame, so hover and click tests use wherever a button was last
        /// drawn.
        /// </summary>
        public static List<ClickableButton> ClickButtonList = new List<ClickableButton>();
        /// <summary>
        /// Created together with the button list; each button's Bound is a source rectangle inside
        /// this sheet.
        /// </summary>
        public static Texture2D ClickButtonTexture;
        /// <summary>
        /// Stays null until LockHotbar_Draw first needs the icon.
        /// </summary>
        public static Texture2D LockTexture;
        // Tile Grid状态
        public static bool tileGrid;

        /// <summary>
        /// All setup goes through Event_Initialization; the params array is not read.
        /// </summary>
        public override void Entry(params object[] objects)
        {
            Event_Initialization();
        }

        private void GameEvents_LoadContent(object sender, EventArgs e)
        {
            Event_LoadContent();
        }

        /// <summary>
        /// Only the key from the event is passed on; each feature turns it into a full chord with
        /// InputHelper.PressedKeys before matching.
        /// </summary>
        private void ControlEvents_KeyPressed(object sender, EventArgsKeyPressed e)
        {
            Event_KeyPressed(e.KeyPressed);
        }

        private void GraphicsEvents_DrawTick(object sender, EventArgs e)
        {
            Event_DrawTick();
        }

        /// <summary>
        /// Configuration is loaded before any handler is attached, so no handler can run ahead of
        /// it.
        /// </summary>
        private void Event_Initialization()
        {
            SmartModMenu_Register();
            GameEvents.LoadContent += GameEvents_LoadContent;
            ControlEvents.KeyPressed += ControlEvents_KeyPressed;
            GraphicsEvents.DrawTick += GraphicsEvents_DrawTick;
            Events.KeyDown += Events_KeyDown;
        }

        private void Events_KeyDown(object sender, KeyDown e)
        {
        }

        /// <summary>
        /// Building the buttons also creates their texture on Graphics.Device, which is why this
        /// runs on content load rather than in Entry's setup.
        /// </summary>
        private void Event_LoadContent()
        {
            OperateButton_Register();
        }

        /// <summary>
        /// Order matters: row switching runs before quick stack on the same press. The tile grid
        /// shares the hotbar-lock flag.
        /// </summary>
        private void Event_KeyPressed(Keys key)
        {
            // Each call is independent: every feature rechecks the menu and its own chord, so a
            // press whose chord matches two features runs both, in the order listed.
            if (Data.LockHotbarHotkey.ToBool) LockHotbar_Keypress(key);
            if (Data.SwitchSlotHotkey.ToBool) QuikeSwitchSlot(key);
            if (Data.SmartStroageHotkey.ToBool) SmartStorage(key);
            if (Data.QuikeStackHotkey.ToBool) QuikeStack(key);
            if (Data.LockHotbarHotkey.ToBool) TileGrid_Keypress(key);
            if (Data.OpenMenuKeyHotkey.ToBool) SmartModMenu_Keypress(key);
        }

        private void Event_DrawTick()
        {
            // Updating input first makes CurrentMouseState and LastMouseState advance once per
            // frame, which is what the release test in OperateButton_Draw compares.
            InputHelper.Helper.Update();
            var sB = Graphics.SpriteBatch;
            // All overlays share this one Begin/End pair, and each draw method returns early when
            // its menu or switch check fails. PointClamp keeps the small icons sharp when they are
            // scaled.
            sB.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend, SamplerState.PointClamp, null, null);
            OpenCalendar(sB);
            LockHotbar_Draw(sB);
            PlayerStats_Draw(sB);
            OperateButton_Draw(sB);
            TileGrid_Draw(sB);
            sB.End();
        }

        // 刷新进背包带箱子
        private void SmartStorage(Keys key)
        {
            // Only chest-style grab menus qualify; the chest source is the value every chest
            // action in this class requires before reading the private chest inventory.
            if (!Game1.hasLoadedGame || Menu.IsNull(Menu.Get) || !Data.SmartStroage.ToBool) { return; }
            if (!Menu.IsItemGrabMenu(Menu.Get)) { return; }
            var grabMenu = (ItemGrabMenu)Menu.Get;
            if (!Menu.IsChest(grabMenu)) { return; }
            var invPlayer = grabMenu.inventory;
            var invChest = Reflex.GetPrivateField<InventoryMenu>(grabMenu, "ItemsToGrabMenu");
            // Chords D, C, B and A pick take-to-player, take-to-chest, stack-to-player and
            // stack-to-chest, and the else-if chain runs at most one of them per press. Clearing
            // hoveredItem drops a tooltip for an item that may have just left its slot.
            if (InputParse.IsSame(InputHelper.PressedKeys(key), Data.SmartStroageKeyD.ToKeys))
            {
                SmartStorage_TakeToPlayer(invPlayer, invChest);
                grabMenu.hoveredItem = null;
                Game1.soundBank.PlayCue("stoneStep");
            }
            else if (InputParse.IsSame(InputHelper.PressedKeys(key), Data.SmartStroageKeyC.ToKeys))
            {
                SmartStorage_TakeToChest(invPlayer, invChest);
                grabMenu.hoveredItem = null;
                Game1.soundBank.PlayCue("stoneStep");
            }
            else if (InputParse.IsSame(InputHelper.PressedKeys(key), Data.SmartStroageKeyB.ToKeys))
            {
                SmartStorage_StockToPlayer(invPlayer, invChest);
                grabMenu.hoveredItem = null;
                Game1.soundBank.PlayCue("stoneStep");
            }
            else if (InputParse.IsSame(InputHelper.PressedKeys(key), Data.SmartStroageKeyA.ToKeys))
            {
                SmartStorage_StockToChest(invPlayer, invChest);
                grabMenu.hoveredItem = null;
                Game1.soundBank.PlayCue("stoneStep");
            }
        }

        // 物品背包堆叠进箱子
        private void SmartStorage_StockToChest(InventoryMenu invPlayer, InventoryMenu invChest)
        {
            // Tops up the chest's existing stacks from the backpack without opening new chest
            // slots. For each chest stack that can still grow, every matching backpack stack
            // either fills it to the maximum and keeps the rest, or is poured in whole and marked
            // for removal. Example with a maximum of 99: chest 90 and player 20 give 110, so the
            // player stack drops by 9 to 11 and the chest stack reaches 99.
            List<Item> itemBound = new List<Item>();
            foreach (var itemChest in invChest.actualInventory)
            {
                if (Inventory.IsNull(itemChest) || !Inventory.CanStack(itemChest) || Inventory.IsFull(itemChest)) { continue; }
                // With the hotbar lock on, the scan starts at GetSpotsLine(1), the length of one
                // row, so the first row is never drained.
                for (int i = Data.LockHotbar.ToBool ? Inventory.GetSpotsLine(1) : 0; i < invPlayer.actualInventory.Count; i++)
                {
                    Item itemPlayer = invPlayer.actualInventory[i];
                    // A stack poured in whole still holds its count until the removal pass, so
                    // itemBound keeps it from being counted into a second chest stack.
                    if (Inventory.IsNull(itemPlayer) || !Inventory.SameKind(itemPlayer, itemChest) || itemBound.Contains(itemPlayer)) { continue; }
                    int pop = itemChest.Stack + itemPlayer.Stack;
                    int max = Inventory.GetMaxStack(itemChest);
                    if (pop > max)
                    {
                        Inventory.RemoveStack(itemPlayer, max - itemChest.Stack);
                        Inventory.MaxStack(itemChest);
                    }
                    else
                    {
                        Inventory.AddStack(itemChest, itemPlayer.Stack);
                        itemBound.Add(itemPlayer);
                    }
                }

            }
            // Removal waits until all merging is done, so the slots scanned by index do not change
            // underneath the loops.
            foreach (Item item in itemBound)
            {
                Inventory.RemoveItem(invPlayer, item, Inventory.GetSpots());
            }
        }

        // 物品箱子堆叠进背包
        private void SmartStorage_StockToPlayer(InventoryMenu invPlayer, InventoryMenu invChest)
        {
            // Works like SmartStorage_StockToChest with the backpack as the target: backpack
            // stacks grow from matching chest stacks, and chest stacks that were poured in whole
            // are removed afterwards. There is no hotbar-lock skip here, so first-row stacks also
            // receive. Example with a maximum of 99: player 95 and chest 30 give 125, so the chest
            // stack drops by 4 to 26 and the player stack reaches 99.
            List<Item> itemBound = new List<Item>();
            foreach (var itemPlayer in invPlayer.actualInventory)
            {
                // Full stacks are skipped, and so are stacks whose GetMaxStack is negative.
                if (Inventory.IsNull(itemPlayer) || Inventory.GetMaxStack(itemPlayer) < 0 || Inventory.IsFull(itemPlayer)) { continue; }
                foreach (var itemChest in invChest.actualInventory)
                {
                    if (Inventory.IsNull(itemChest) || !Inventory.SameKind(itemPlayer, itemChest) || itemBound.Contains(itemChest)) { continue; }
                    int pop = itemChest.Stack + itemPlayer.Stack;
                    int max = Inventory.GetMaxStack(itemPlayer);
                    if (pop > max)
                    {
                        // Counts are changed on the Stack properties directly; the amount moved is
                        // only what the player stack was missing.
                        itemChest.Stack -= max - itemPlayer.Stack;
                        Inventory.MaxStack(itemPlayer);
                    }
                    else
                    {
                        itemPlayer.Stack += itemChest.Stack;
                        itemBound.Add(itemChest);
                    }
                }
            }
            foreach (Item item in itemBound)
            {
                Inventory.RemoveItem(invChest, item, Inventory.GetSpots(false));
            }
        }

        // 输送物品到箱子
        private void SmartStorage_TakeToChest(InventoryMenu invPlayer, InventoryMenu invChest)
        {
            // Merges into existing chest stacks first, so only what is left over needs a free
            // chest slot. It then picks one backpack item per free chest slot, each time taking
            // the first occupied, not yet picked slot from the row start. The picks are moved into
            // the chest and removed from the backpack. Example: with two free chest slots and the
            // lock on, the first two occupied slots after row one move, and later items stay.
            List<Item> itemBound = new List<Item>();
            List<Item> itemBounded = new List<Item>();
            SmartStorage_StockToChest(invPlayer, invChest);
            for (int i = 0; i < Inventory.GetSpotsFree(invChest); i++)
            {
                for (int s = Data.LockHotbar.ToBool ? Inventory.GetSpotsLine(1) : 0; s < Inventory.GetSpots(true); s++)
                {
                    Item item = invPlayer.actualInventory[s];
                    if (Inventory.IsNull(item) || itemBounded.Contains(item)) { continue; }
                    itemBound.Add(item);
                    itemBounded.Add(item);
                    break;
                }
            }
            // Any exception from adding or removing is logged and swallowed, so items handled
            // before it stay where they were put.
            try
            {
                foreach (Item item in itemBound)
                {
                    // The number of picks is capped by GetSpotsFree on the chest, and every pick
                    // is then removed from the backpack.
                    Inventory.AddItem(invChest, item, Inventory.GetSpots(false), true);
                }
                foreach (Item item in itemBounded)
                {
                    Inventory.RemoveItem(invPlayer, item, Inventory.GetSpots());
                }
            }
            catch (Exception e)
            {
                Log.Info(e);
            }
        }

        // 输送物品到玩家
        private void SmartStorage_TakeToPlayer(InventoryMenu invPlayer, InventoryMenu invChest)
        {
            // Works like SmartStorage_TakeToChest in the other direction. Chest stacks are first
            // merged into backpack stacks. Then each empty backpack slot among the first
            // GetSpots(true) claims the next chest item not yet claimed. Example: with three empty
            // backpack slots and five chest items, the first three chest items are claimed and the
            // other two stay. The hotbar lock is not consulted, so empty first-row slots are
            // filled too.
            List<Item> itemBound = new List<Item>();
            List<Item> itemBounded = new List<Item>();
            SmartStorage_StockToPlayer(invPlayer, invChest);
            for (int i = 0; i < Inventory.GetSpots(true); i++)
            {
                var item = invPlayer.actualInventory[i];
                // Occupied slots are skipped, so the number of claims equals the number of empty
                // slots, or the chest's item count if that is smaller.
                if (item != null) { continue; }
                foreach (var item2 in invChest.actualInventory)
                {
                    if (item2 == null || itemBounded.Contains(item2)) { continue; }
                    itemBound.Add(item2);
                    itemBounded.Add(item2);
                    break;
                }
            }
            foreach (Item item in itemBound)
            {
                // An item that finds no empty slot stays in the chest.
                if (!Inventory.AddItem(invPlayer, item, Inventory.GetSpots())) { itemBounded.Remove(item); }
            }
            foreach (Item item in itemBounded)
            {
                Inventory.RemoveItem(invChest, item, Inventory.GetSpots(false));
            }

        }

        // 快速切换到某格
        private void QuikeSwitchSlot(Keys key)
        {
            if (!Game1.hasLoadedGame || !Data.SwitchSlot.ToBool) { return; }
            // Runs with no menu open, or with a grab, inventory, game or shop menu open; any other
            // menu blocks it.
            if (!Menu.IsNull(Menu.Get) && !Menu.IsItemGrabMenu(Menu.Get) && !Menu.IsInventoryMenu(Menu.Get) && !Menu.IsGameMenu(Menu.Get) && !Menu.IsShopMenu(Menu.Get)) { return; }
            // Move1 and Move2 compare GetPlayerLevel against row indices 1 and 2, so it acts as
            // the backpack's row count; at 1 there is no second row to switch with.
            if (Inventory.GetPlayerLevel() == 1) { return; }
            // Chord A rotates all rows, B swaps the first row with the second, and C swaps the
            // first row with the third. Only the first matching chord runs, and each plays the
            // same cue.
            if (InputParse.IsSame(InputHelper.PressedKeys(key), Data.SwitchSlotKeyA.ToKeys))
            {
                QuikeSwitchSlot_Move();
                Game1.soundBank.PlayCue("stoneStep");
            }
            else if (InputParse.IsSame(InputHelper.PressedKeys(key), Data.SwitchSlotKeyB.ToKeys))
            {
                QuikeSwitchSlot_Move1();
                Game1.soundBank.PlayCue("stoneStep");
            }
            else if (InputParse.IsSame(InputHelper.PressedKeys(key), Data.SwitchSlotKeyC.ToKeys))
            {
                QuikeSwitchSlot_Move2();
                Game1.soundBank.PlayCue("stoneStep");
            }
        }

        // 移动一格
        private void QuikeSwitchSlot_Move()
        {
            // Rotates rows by one: the first row's entries are appended to the end of the list,
            // then removed from the front. Example with rows R0, R1, R2: the list becomes R1, R2,
            // R0, so the second row becomes the first.
            var items = Game1.player.items;
            items.AddRange(items.GetRange(0, Inventory.GetSpotsLine(1)));
            items.RemoveRange(0, Inventory.GetSpotsLine(1));
        }

        // 移动第二排
        private void QuikeSwitchSlot_Move1()
        {
            // Swaps row 0 with row 1. The higher range is removed before row 0 so its index stays
            // valid, and the inserts then put each row in the other's place. A backpack without
            // that row is left as it is.
            var items = Game1.player.items;
            int row = 1;
            if (Inventory.GetPlayerLevel() <= row) { return; }
            var range_0 = items.GetRange(0, Inventory.GetSpotsLine(1));
            var range_1 = items.GetRange(Inventory.GetSpotsLine(1) * row, Inventory.GetSpotsLine(1));
            items.RemoveRange(Inventory.GetSpotsLine(1) * row, Inventory.GetSpotsLine(1));
            items.RemoveRange(0, Inventory.GetSpotsLine(1));
            items.InsertRange(0, range_1);
            items.InsertRange(Inventory.GetSpotsLine(1) * row, range_0);
        }

        // 移动第三排
        private void QuikeSwitchSlot_Move2()
        {
            // Same swap as QuikeSwitchSlot_Move1, but with the third row. With rows R0, R1, R2 of
            // length n: removing [2n, 3n) and then [0, n) leaves R1. Inserting R2 at 0 gives R2,
            // R1, and inserting R0 at 2n gives R2, R1, R0, so the middle row stays.
            var items = Game1.player.items;
            int row = 2;
            if (Inventory.GetPlayerLevel() <= row) { return; }
            var range_0 = items.GetRange(0, Inventory.GetSpotsLine(1));
            var range_1 = items.GetRange(Inventory.GetSpotsLine(1) * row, Inventory.GetSpotsLine(1));
            items.RemoveRange(Inventory.GetSpotsLine(1) * row, Inventory.GetSpotsLine(1));
            items.RemoveRange(0, Inventory.GetSpotsLine(1));
            items.InsertRange(0, range_1);
            items.InsertRange(Inventory.GetSpotsLine(1) * row, range_0);
        }

        // 快速堆叠
        private void QuikeStack(Keys key)
        {
            // Merges like stacks inside the backpack, then rebuilds the slot order. One of the
            // grab, inventory, game or shop menus must be open, because the result is also written
            // back to that menu's inventory list.
            if (!Game1.hasLoadedGame || Menu.IsNull(Menu.Get) || !Data.QuikeStack.ToBool) { return; }
            if (!Menu.IsItemGrabMenu(Menu.Get) && !Menu.IsInventoryMenu(Menu.Get) && !Menu.IsGameMenu(Menu.Get) && !Menu.IsShopMenu(Menu.Get)) { return; }
            // Keys.None skips the chord test; OperateButton_Click passes it so the button works
            // without a key.
            if (!InputParse.IsSame(InputHelper.PressedKeys(key), Data.QuikeStackKeyA.ToKeys) && key != Keys.None) { return; }
            List<Item> itemBound = new List<Item>();
            // Each growable stack is fed by every other matching stack, wherever it lies in the
            // scanned range. Example with a maximum of 99: item 80 and item2 50 give 130, so item2
            // drops by 19 to 31 and item reaches 99. With item2 at 10 instead, item becomes 90 and
            // item2 is marked as absorbed.
            for (int i = Data.LockHotbar.ToBool ? Inventory.GetSpotsLine(1) : 0; i < Inventory.GetSpots(true); i++)
            {
                Item item = Game1.player.items[i];
                // Skipping absorbed items keeps a stack that was poured into another from then
                // collecting stacks itself.
                if (Inventory.IsNull(item) || !Inventory.CanStack(item) || Inventory.IsFull(item) || itemBound.Contains(item)) { continue; }
                for (int s = Data.LockHotbar.ToBool ? Inventory.GetSpotsLine(1) : 0; s < Inventory.GetSpots(true); s++)
                {
                    Item item2 = Game1.player.items[s];
                    // Inventory.Same is also what finds an item's own slot in the removal pass
                    // below, so this test keeps a stack from merging with itself.
                    if (
                        Inventory.IsNull(item2) ||
                        Inventory.Same(item, item2) ||
                        itemBound.Contains(item2) ||
                        !Inventory.SameKind(item, item2) ||
                        !Inventory.CanStack(item2) ||
                        Inventory.IsFull(item2)
                        ) { continue; }
                    int pop = item2.Stack + item.Stack;
                    int max = Inventory.GetMaxStack(item2);
                    if (pop > max)
                    {
                        Inventory.RemoveStack(item2, max - item.Stack);
                        item.Stack = max;
                    }
                    else
                    {
                        Inventory.AddStack(item, item2.Stack);
                        itemBound.Add(item2);
                    }
                }
            }
            // Each absorbed stack clears the first slot, across the whole items list, where
            // Inventory.Same matches it; the break clears one slot per entry.
            foreach (var item in itemBound)
            {
                for (int s = 0; s < Game1.player.items.Count; s++)
                {
                    Item item2 = Game1.player.items[s];
                    if (Inventory.IsNull(item2) || !Inventory.Same(item, item2)) { continue; }
                    Game1.player.items[s] = null;
                    break;
                }
            }
            // The new layout starts with GetSpots(true) empty places. Locked first-row items and
            // unstackable items take the first free places in slot order. Stackable items take the
            // last free place, found by reversing the list, searching from its start and reversing
            // back. Example with no lock and slots [sword, empty, wood, stone]: sword goes to 0,
            // wood to 3 and stone to 2, giving [sword, empty, stone, wood].
            var layout = new List<Item>();
            for (int i = 0; i < Inventory.GetSpots(true); i++)
            {
                layout.Add(null);
            }
            for (int i = 0; i < Inventory.GetSpots(true); i++)
            {
                var item = Game1.player.items[i];
                if (Inventory.IsNull(item)) { continue; }
                // First-row items under the lock are packed to the front, so gaps in that row
                // close up.
                if (Data.LockHotbar.ToBool && i < Inventory.GetSpotsLine(1))
                {
                    for (int s = 0; s < layout.Count; s++)
                    {
                        var itemLayout = layout[s];
                        if (itemLayout != null) { continue; }
                        layout[s] = item;
                        break;
                    }
                }
                else if (!Inventory.CanStack(item))
                {
                    for (int s = 0; s < layout.Count; s++)
                    {
                        var itemLayout = layout[s];
                        if (itemLayout != null) { continue; }
                        layout[s] = item;
                        break;
                    }
                }
                else
                {
                    layout.Reverse();
                    for (int s = 0; s < layout.Count; s++)
                    {
                        var itemLayout = layout[s];
                        if (!Inventory.IsNull(itemLayout)) { continue; }
                        layout[s] = item;
                        break;
                    }
                    layout.Reverse();
                }
            }
            // The same list object becomes both the open menu's actualInventory and
            // Game1.player.items, so from here on the menu and the player read one list.
            Inventory.GetInventory(Menu.Get).actualInventory = layout;
            Game1.player.items = layout;
        }

        // 窗口类
        private void SmartModMenu_Register()
        {
            // Loads configuration only when it is not loaded yet, so repeated calls do nothing.
            if (!Config.IsLoaded) { Config.Load(null); }
        }

        private void SmartModMenu_Keypress(Keys key)
        {
            // The hotkey only opens the mod menu when no other menu is open.
            if (!Game1.hasLoadedGame || !Menu.IsNull(Menu.Get)) { return; }
            if (!InputParse.IsSame(InputHelper.PressedKeys(key), Data.OpenMenuKey.ToKeys)) { return; }
            SmartModMenu_Show();
        }

        private void SmartModMenu_Show()
        {
            // This is also reached from the Display Menu button while a game menu is open, so only
            // the loaded-game check is repeated here.
            if (!Game1.hasLoadedGame) { return; }
            Menu.Set(new SmartModMenu());
        }

        // 背包数量统计
        private void PlayerStats_Draw(SpriteBatch sB)
        {
            // Drawn only on the inventory tab of the game menu, which is found by indexing the
            // menu's pages with currentTab.
            if (!Game1.hasLoadedGame || Menu.IsNull(Menu.Get) || !Data.ShowStats.ToBool) { return; }
            if (!Menu.IsGameMenu(Menu.Get) || MenuPage.GetPages(Menu.Get) == null || !MenuPage.IsInventoryPage(MenuPage.GetPages(Menu.Get)[((GameMenu)Menu.Get).currentTab])) { return; }
            var font = Game1.smallFont;
            // Only items whose maximumStackSize exceeds 2 count. Each adds its salePrice halved
            // with integer division, times its stack: a salePrice of 35 gives 17, and a stack of
            // 10 adds 170.
            var itemPrice = Game1.player.items.Where(item => item != null && item.maximumStackSize() > 2).Sum(item => item.salePrice() / 2 * item.Stack);
            // strList holds the box labels and strList2 the hover details. Entries are always
            // added in pairs, so index i of one belongs to index i of the other.
            var strList = new List<string>();
            var strList2 = new List<string>();
            if (Data.ShowStatsHp.ToBool)
            {
                strList.Add($"Hp: {Game1.player.health}");
                strList2.Add($"Now: {Game1.player.health}\nMax: {Game1.player.maxHealth}");
            }
            if (Data.ShowStatsSp.ToBool)
            {
                strList.Add($"Sp: {Game1.player.stamina}");
                strList2.Add($"Now: {Game1.player.stamina}\nMax: {Game1.player.maxStamina}");
            }
            if (Data.ShowStatsLuck.ToBool)
            {
                strList.Add($"Luck: {Game1.player.LuckLevel}");
                strList2.Add($"{Game1.player.experiencePoints[5]}");
            }
            if (Data.ShowStatsSpeed.ToBool)
            {
                strList.Add($"Speed: {Game1.player.speed}");
                strList2.Add($"{Game1.player.speed}");
            }
            if (Data.ShowStatsLevel.ToBool)
            {
                strList.Add($"Level: {Game1.player.Level}");
                strList2.Add($"{Game1.player.Level}");
            }
            if (Data.ShowStatsPrice.ToBool)
            {
                strList.Add($"Price: {itemPrice}");
                strList2.Add($"${itemPrice}");
            }
            if (Data.ShowStatsSkill.ToBool)
            {
                strList.Add($"L.Farm: {Game1.player.farmingLevel}");
                strList2.Add($"Exp: {Game1.player.experiencePoints[0]}");
                strList.Add($"L.Fish: {Game1.player.fishingLevel}");
                strList2.Add($"Exp: {Game1.player.experiencePoints[1]}");
                strList.Add($"L.Forage: {Game1.player.foragingLevel}");
                strList2.Add($"Exp: {Game1.player.experiencePoints[2]}");
                strList.Add($"L.Mine: {Game1.player.miningLevel}");
                strList2.Add($"Exp: {Game1.player.experiencePoints[3]}");
                strList.Add($"L.Combat: {Game1.player.combatLevel}");
                strList2.Add($"Exp: {Game1.player.experiencePoints[4]}");
            }
            if (strList.Count == 0) { return; }

            float scale = Graphics.ZoomLevel;

            // Every box gets the size of the widest and tallest label plus padding; the
            // concatenated zero gives Max a value even for an empty sequence.
            float boundsX = strList.Select(str => (int)font.MeasureString(str).X).Concat(new int[1]).Max() + Game1.tileSize / 2;
            float boundsY = strList.Select(str => (int)font.MeasureString(str).Y).Concat(new int[1]).Max() + Game1.tileSize / 3;

            // The column sits left of the menu, with its right edge half a tile into the menu, in
            // zoomed screen pixels. Example with zoom 1, menu x 400, Game1.tileSize 64 and a box
            // width of 150: X = 432 - 150 = 282. The column is then pushed inside the left and
            // bottom screen edges.
            float positionX = (Menu.Get.xPositionOnScreen + Game1.tileSize / 2) * scale - boundsX;
            float positionY = (Menu.Get.yPositionOnScreen + Game1.tileSize + Game1.tileSize / 4);
            positionY *= scale;

            if (positionX < 0) { positionX = 0; }
            if (positionY + boundsY > Game1.graphics.GraphicsDevice.Viewport.Height) { positionY = Game1.graphics.GraphicsDevice.Viewport.Height - boundsY; }

            for (int i = 0; i < strList.Count; i++)
            {
                float posX = positionX;
                float posY = positionY + boundsY * i;
                IClickableMenu.drawTextureBox(sB, Game1.menuTexture, new Rectangle(0, 256, 60, 60), (int)posX, (int)posY, (int)boundsX, (int)boundsY, Color.White, 1f, false);
                Utility.drawTextWithShadow(sB, strList[i], font, new Vector2((int)(posX + Game1.tileSize / 4), (int)(posY + Game1.tileSize / 4)), Game1.textColor);
            }
            for (int i = 0; i < strList2.Count; i++)
            {
                float posX = positionX;
                float posY = positionY + boundsY * i;
                // The detail tooltip uses the same rectangles as the boxes. The first hovered box
                // opens a tooltip half a tile right of and below the cursor, clamped like the
                // boxes, and the break allows only one.
                if (new Rectangle((int)posX, (int)posY, (int)boundsX, (int)boundsY).Contains(new Point(Game1.oldMouseState.X, Game1.oldMouseState.Y)))
                {
                    string str = strList2[i];
                    int boundsX2 = (int)font.MeasureString(str).X + Game1.tileSize / 2;
                    int boundsY2 = (int)font.MeasureString(str).Y + Game1.tileSize / 3;
                    int positionX2 = Game1.oldMouseState.X + Game1.tileSize / 2;
                    int positionY2 = Game1.oldMouseState.Y + Game1.tileSize / 2;
                    if (positionX2 < 0) { positionX2 = 0; }
                    if (positionY2 + boundsY2 > Game1.graphics.GraphicsDevice.Viewport.Height) { positionY2 = Game1.graphics.GraphicsDevice.Viewport.Height - boundsY2; }
                    IClickableMenu.drawTextureBox(sB, Game1.menuTexture, new Rectangle(0, 256, 60, 60), positionX2, positionY2, boundsX2, boundsY2, Color.White, 1f, true);
                    Utility.drawTextWithShadow(sB, str, font, new Vector2(positionX2 + Game1.tileSize / 4, positionY2 + Game1.tileSize / 4), Game1.textColor);
                    break;
                }
            }
            // The cursor is drawn after the overlay so it stays on top.
            Graphics.DrawCursor(sB);
        }

        // 打开日历
        private void OpenCalendar(SpriteBatch sB)
        {
            if (!Game1.hasLoadedGame || !Menu.IsNull(Menu.Get)) { return; }
        }

        // 箱子按钮
        private void OperateButton_Register()
        {
            // Returning when the list already has entries keeps a second content load from adding
            // duplicate buttons.
            if (ClickButtonList.Count != 0) { return; }
            ClickButtonTexture = Content.CreateTexture(Graphics.Device, Content.GetStream(new string[] { "Content", "Icon", "Icon.png" }));

            // Names are given to sheet cells row by row, left to right, so their order must match
            // the icon layout.
            var nameCollection = new List<string> { "Move Up", "Move Down", "Stack Up", "Stack Down", "Quike Stack", "Display Menu", "Key", "Warning", "Lock", "Tab Up", "Tab Down", "Tab 1", "Tab 2" };

            int oriHeight = 32;
            int oriWidth = 192;

            int boundWidth = 16;

            int index = 0;

            // 32 / 16 gives 2 rows and 192 / 16 gives 12 columns, for 24 cells. The 13 names fill
            // the first row and one cell of the second, so Tab 2 gets the source rectangle (0, 16,
            // 16, 16). Both breaks are needed to leave the two loops once the names run out.
            int rows = oriHeight / boundWidth;
            int columns = oriWidth / boundWidth;

            for (int row = 0; row < rows; row++)
            {
                for (int column = 0; column < columns; column++)
                {
                    int posX = boundWidth * column;
                    int posY = boundWidth * row;
                    Rectangle bound = new Rectangle(posX, posY, boundWidth, boundWidth);
                    ClickButtonList.Add(new ClickableButton(bound, nameCollection[index], "Null"));
                    index++;
                    if (index >= nameCollection.Count) { break; }
                }
                if (index >= nameCollection.Count) { break; }
            }
        }

        private void OperateButton_Draw(SpriteBatch sB)
        {
            // Which buttons show depends on the menu. Any game menu gets Display Menu, and its
            // inventory tab adds the quick-stack, lock and row buttons. A chest grab menu gets the
            // four chest buttons plus that same set. Other menus show no buttons.
            if (!Game1.hasLoadedGame || Menu.IsNull(Menu.Get)) { return; }
            if (!Data.DisplayButton.ToBool) { return; }

            float imageWidth = 32;
            float imageHeigh = 32;

            float posX = 0;
            float posY = 0;

            bool display = false;

            List<string> name = new List<string>();

            if (Menu.IsGameMenu(Menu.Get))
            {
                display = true;
                name.Add("Display Menu");
            }
            if (Menu.IsGameMenu(Menu.Get) && MenuPage.GetPages(Menu.Get) != null && MenuPage.IsInventoryPage(MenuPage.GetPages(Menu.Get)[((GameMenu)Menu.Get).currentTab]))
            {
                display = true;
                name.Add("Quike Stack");
                name.Add("Lock");
                name.Add("Tab Up");
                name.Add("Tab 1");
                name.Add("Tab 2");
            }
            if (Menu.IsItemGrabMenu(Menu.Get) && Menu.IsChest(Menu.Get))
            {
                display = true;
                name.Add("Move Up");
                name.Add("Move Down");
                name.Add("Stack Up");
                name.Add("Stack Down");
                name.Add("Quike Stack");
                name.Add("Lock");
                name.Add("Tab Up");
                name.Add("Tab 1");
                name.Add("Tab 2");
            }

            if (!display) { return; }

            // Buttons are drawn in a column from the top-left corner, each 16-pixel cell scaled to
            // 32 by 32. Their Location and Size are set to that drawn rectangle so the hover and
            // click tests below hit it.
            var buttons = ClickableButton.GetByName(name, ClickButtonList);
            foreach (ClickableButton button in buttons)
            {
                sB.Draw(ClickButtonTexture, new Rectangle((int)posX, (int)posY, (int)imageWidth, (int)imageHeigh), button.Bound, Color.White);
                button.Location = new Point((int)posX, (int)posY);
                button.Size = new xTile.Dimensions.Size((int)imageWidth, (int)imageHeigh);
                posY += imageHeigh;
            }
            var font = Game1.smallFont;
            foreach (var button in buttons)
            {
                // Shows a name tooltip for the first hovered button, placed and clamped like the
                // stats tooltip.
                if (!button.IsHover(Game1.oldMouseState.X, Game1.oldMouseState.Y)) { continue; }
                string part = button.Name;

                int boundsX = (int)font.MeasureString(part).X + Game1.tileSize / 2;
                int boundsY = (int)font.MeasureString(part).Y + Game1.tileSize / 3;
                int positionX = Game1.oldMouseState.X + Game1.tileSize / 2;
                int positionY = Game1.oldMouseState.Y + Game1.tileSize / 2;

                if (positionX < 0) { positionX = 0; }
                if (positionY + boundsY > Game1.graphics.GraphicsDevice.Viewport.Height) { positionY = Game1.graphics.GraphicsDevice.Viewport.Height - boundsY; }

                IClickableMenu.drawTextureBox(sB, Game1.menuTexture, new Rectangle(0, 256, 60, 60), positionX, positionY, boundsX, boundsY, Color.White, 1f, true);
                Utility.drawTextWithShadow(sB, part, font, new Vector2(positionX + Game1.tileSize / 4, positionY + Game1.tileSize / 4), Game1.textColor);
                break;
            }
            foreach (var button in buttons)
            {
                if (!button.IsHover(InputHelper.Helper.MousePosition)) { continue; }
                // A click counts on release: the left button was down in the last state and is up
                // now. The break allows one click per frame.
                if (InputHelper.Helper.CurrentMouseState.LeftButton == ButtonState.Pressed || InputHelper.Helper.LastMouseState.LeftButton != ButtonState.Pressed) { continue; }

                // The click runs inside the draw tick, after the buttons have been placed for this
                // frame.
                OperateButton_Click(button);

                break;
            }
            Graphics.DrawCursor(sB);
        }

        private void OperateButton_Click(ClickableButton button)
        {
            // Dispatch uses the name strings from OperateButton_Register, so a renamed entry there
            // must be renamed here too.
            switch (button.Name)
            {
                case "Move Up":
                    {
                        // The cast holds because the chest buttons are only drawn when the open
                        // menu is an ItemGrabMenu with a chest.
                        ItemGrabMenu grabMenu = (ItemGrabMenu)Menu.Get;
                        // Chest buttons do nothing unless the grab menu has the chest source.
                        if (!Menu.IsChest(grabMenu)) { return; }
                        InventoryMenu invChest = Reflex.GetPrivateField<InventoryMenu>(grabMenu, "ItemsToGrabMenu");
                        InventoryMenu invPlayer = grabMenu.inventory;
                        SmartStorage_TakeToChest(invPlayer, invChest);
                    }
                    break;
                case "Move Down":
                    {
                        ItemGrabMenu grabMenu = (ItemGrabMenu)Menu.Get;
                        if (!Menu.IsChest(grabMenu)) { return; }
                        InventoryMenu invChest = Reflex.GetPrivateField<InventoryMenu>(grabMenu, "ItemsToGrabMenu");
                        InventoryMenu invPlayer = grabMenu.inventory;
                        SmartStorage_TakeToPlayer(invPlayer, invChest);
                    }
                    break;
                case "Stack Up":
                    {
                        ItemGrabMenu grabMenu = (ItemGrabMenu)Menu.Get;
                        if (!Menu.IsChest(grabMenu)) { return; }
                        InventoryMenu invChest = Reflex.GetPrivateField<InventoryMenu>(grabMenu, "ItemsToGrabMenu");
                        InventoryMenu invPlayer = grabMenu.inventory;
                        SmartStorage_StockToChest(invPlayer, invChest);
                    }
                    break;
                case "Stack Down":
                    {
                        ItemGrabMenu grabMenu = (ItemGrabMenu)Menu.Get;
                        if (!Menu.IsChest(grabMenu)) { return; }
                        InventoryMenu invChest = Reflex.GetPrivateField<InventoryMenu>(grabMenu, "ItemsToGrabMenu");
                        InventoryMenu invPlayer = grabMenu.inventory;
                        SmartStorage_StockToPlayer(invPlayer, invChest);
                    }
                    break;
                case "Quike Stack":
                    {
                        // Keys.None skips the chord test in QuikeStack; its menu and feature
                        // checks still apply.
                        QuikeStack(Keys.None);
                    }
                    break;
                case "Display Menu":
                    {
                        SmartModMenu_Show();
                    }
                    break;
                case "Key":
                    {
                    }
                    break;
                case "Warning":
                    {
                    }
                    break;
                case "Lock":
                    {
                        // The Lock button toggles through the same method with Keys.None, which
                        // skips the chord test while the menu check still applies.
                        LockHotbar_Keypress(Keys.None);
                    }
                    break;
                case "Tab Up":
                    {
                        // Tab Up, Tab 1 and Tab 2 call the row methods directly; Move1 and Move2
                        // still return when their row does not exist.
                        QuikeSwitchSlot_Move();
                    }
                    break;
                case "Tab Down":
                    {
                    }
                    break;
                case "Tab 1":
                    {
                        QuikeSwitchSlot_Move1();
                    }
                    break;
                case "Tab 2":
                    {
                        QuikeSwitchSlot_Move2();
                    }
                    break;
            }
        }

        // TileGrid模测器
        private void TileGrid_Keypress(Keys key)
        {
            if (!Game1.hasLoadedGame || !Menu.IsNull(Menu.Get)) { return; }
        }

        private void TileGrid_Draw(SpriteBatch sB)
        {
            if (!Game1.hasLoadedGame || !Menu.IsNull(Menu.Get)) { return; }
            if (!tileGrid) { return; }
        }

        // 锁定快捷栏
        private void LockHotbar_Keypress(Keys key)
        {
            // Toggles the hotbar lock only on the game menu's inventory tab or in a chest grab
            // menu. While the lock is on, SmartStorage_StockToChest, SmartStorage_TakeToChest and
            // QuikeStack start their scans after the first row.
            if (!Game1.hasLoadedGame || Menu.IsNull(Menu.Get)) { return; }
            if (!(Menu.IsGameMenu(Menu.Get) && MenuPage.GetPages(Menu.Get) != null && MenuPage.IsInventoryPage(MenuPage.GetPages(Menu.Get)[((GameMenu)Menu.Get).currentTab])) &&
                !(Menu.IsItemGrabMenu(Menu.Get) && Menu.IsChest(Menu.Get))
                ) { return; }
            if (!InputParse.IsSame(InputHelper.PressedKeys(key), Data.LockHotbarKeyA.ToKeys) && key != Keys.None) { return; }
            // The flag is flipped by storing the negation of its current value, so each accepted
            // press toggles it.
            Data.LockHotbar.Value = !Data.LockHotbar.ToBool;
        }

        private void LockHotbar_Draw(SpriteBatch sB)
        {
            // Draws the lock icon, while the lock is on, at a fixed offset from the inventory tab
            // or the chest menu.
            if (!Game1.hasLoadedGame || Menu.IsNull(Menu.Get)) { return; }
            if (!Data.LockHotbar.ToBool) { return; }
            if (Menu.IsGameMenu(Menu.Get) && MenuPage.GetPages(Menu.Get) != null && !MenuPage.IsInventoryPage(MenuPage.GetPages(Menu.Get)[((GameMenu)Menu.Get).currentTab])) { return; }
            if (Menu.IsItemGrabMenu(Menu.Get) && !Menu.IsChest(Menu.Get)) { return; }

            Point position;
            float scale = Graphics.ZoomLevel;
            xTile.Dimensions.Size size = new xTile.Dimensions.Size(Game1.tileSize / 4, Game1.tileSize / 4);
            if (Menu.IsItemGrabMenu(Menu.Get) && Menu.IsChest(Menu.Get))
            {
                // Offsets are in tile fractions. With Game1.tileSize at 64, the icon sits 18
                // pixels right of and 328 below the chest menu's corner, before zoom.
                position = new Point(Menu.Get.xPositionOnScreen + Game1.tileSize / 2 - Game1.tileSize / 8 - Game1.tileSize / 16 - Game1.tileSize / 32, Menu.Get.yPositionOnScreen + Game1.tileSize * 5 + Game1.tileSize / 8);
            }
            else if (Menu.IsGameMenu(Menu.Get) && MenuPage.GetPages(Menu.Get) != null && MenuPage.IsInventoryPage(MenuPage.GetPages(Menu.Get)[((GameMenu)Menu.Get).currentTab]))
            {
                var gameMenu = MenuPage.GetPages(Menu.Get)[((GameMenu)Menu.Get).currentTab];
                // For the inventory tab, the offsets are taken from the page rather than the
                // GameMenu; with Game1.tileSize at 64 that is 38 right and 144 down.
                position = new Point(gameMenu.xPositionOnScreen + Game1.tileSize - Game1.tileSize / 4 - Game1.tileSize / 8 - Game1.tileSize / 32, gameMenu.yPositionOnScreen + Game1.tileSize * 2 + Game1.tileSize / 4);
            }
            else
            {
                return;
            }

            // As with the stats boxes, menu coordinates and the quarter-tile size are multiplied
            // by the zoom level to get screen pixels.
            var bound = new Rectangle((int)(position.X * scale), (int)(position.Y * scale), (int)(size.Width * scale), (int)(size.Height * scale));

            // The icon is read once and kept for every later frame.
            if (LockTexture == null) { LockTexture = Content.CreateTexture(Game1.graphics.GraphicsDevice, Content.GetStream(new[] { "Content", "Icon", "lock.png" })); }
            sB.Draw(LockTexture, bound, Color.White);
            
            // The cursor is drawn last so it stays above the icon.
            Graphics.DrawCursor(sB);
        }
    }
}
