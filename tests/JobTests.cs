// One test a job of the mod, through the stand-in game as a person plays it: keys and clicks.
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using SmartMod.Menus;
using StardewValley;
using StardewValley.Menus;
using SvLib;
using Xunit;
using static GameHost;

public class JobTests
{
    /// <summary>
    /// This is the colour Game1.Draw clears to, so a pixel of this colour means nothing was drawn
    /// at that spot.
    /// </summary>
    private static readonly Color Background = Color.DarkGreen;

    [Fact]
    public void Start_WritesConfigAndCutsTheButtons()
    {
        // The first call starts the game and waits for draw ticks, so Entry and the content-loaded
        // handlers have run before anything is read.
        Frames();
        Assert.Equal("Tab", ConfigFile()["SmartStroageKeyA"]);
        var buttons = SmartMod.SmartMod.ClickButtonList;
        Assert.Equal(13, buttons.Count);
        // 176 is 11 × 16, so button 11 is the twelfth 16-pixel cell of the top row. Tab 2 starts
        // the second row at y 16.
        Assert.Equal(new Rectangle(176, 0, 16, 16), buttons[11].Bound);
        Assert.Equal(new Rectangle(0, 16, 16, 16), buttons.Single(button => button.Name == "Tab 2").Bound);
    }

    [Fact]
    public void SmartStorage_TabStacksIntoTheChest_CtrlTabMovesTheRest()
    {
        // The hotbar is locked by default: its Wood stays.
        var backpack = Reset(36, (0, Item("Wood", 10)), (12, Item("Wood", 30)), (13, Item("Wood", 40)), (14, Item("Stone", 5)), (15, Item("Axe", 1, 1)));
        // The chest is replaced before C is pressed, because the chest menu is built from
        // Game1.chest at that moment.
        var chest = Game1.chest = new List<Item> { Item("Wood", 930), null, Item("Clay", 3) };
        Press("c");
        Press("Tab");
        // 930 + 30 fits; 960 + 40 passes 999, so the backpack keeps 1.
        Assert.Equal(999, chest[0].Stack);
        Assert.Null(backpack[12]);
        Assert.Equal(1, backpack[13].Stack);
        Assert.Equal(10, backpack[0].Stack);
        Press("Control_L", "Tab");
        // The one Wood left over fills the empty chest slot 1. Stone and Axe have no stack there,
        // so they are added after Clay.
        Assert.Equal(new[] { "Wood", "Wood", "Clay", "Stone", "Axe" }, chest.Where(item => item != null).Select(item => item.Name));
        Assert.Equal(new[] { backpack[0] }, backpack.Where(item => item != null));
    }

    [Fact]
    public void SmartStorage_ShiftTabStacksIntoTheBackpack_ShiftCtrlTabMovesTheRest()
    {
        var backpack = Reset(12, (0, Item("Wood", 990)), (1, Item("Stone", 5)));
        var chest = Game1.chest = new List<Item> { Item("Wood", 30), Item("Stone", 7), Item("Clay", 3) };
        Press("c");
        Press("Shift_L", "Tab");
        // The 990 Wood takes 9 of the chest's 30 to reach 999, which leaves 21. All 7 Stone join
        // the 5 and empty chest slot 1.
        Assert.Equal(999, backpack[0].Stack);
        Assert.Equal(21, chest[0].Stack);
        Assert.Equal(12, backpack[1].Stack);
        Assert.Null(chest[1]);
        Press("Shift_L", "Control_L", "Tab");
        // The remaining Wood 21 and Clay go into backpack slots 2 and 3 in chest order.
        Assert.Equal(new[] { "Wood", "Stone", "Wood", "Clay" }, backpack.Where(item => item != null).Select(item => item.Name));
        Assert.All(chest, item => Assert.Null(item));
        // A backpack of 48 with its first 36 slots full: only those are searched, so the Clay stays.
        Reset(48, Enumerable.Range(0, 36).Select(slot => (slot, (Item)Item("Axe", 1, 1))).ToArray());
        chest = Game1.chest = new List<Item> { Item("Clay", 3) };
        Press("c");
        Press("Shift_L", "Control_L", "Tab");
        Assert.Equal("Clay", chest[0].Name);
    }

    [Fact]
    public void SwitchRows_AltKeysTurnAndSwapTheRows()
    {
        var backpack = Reset(36, (0, Item("A", 1)), (12, Item("B", 1)), (24, Item("C", 1)));
        Press("Alt_L", "grave");
        // Each row of 12 moves up one: row 1 to row 0, row 2 to row 1, and row 0 wraps to row 2.
        Assert.Equal(new[] { "B", "C", "A" }, Game1.player.items.Where(item => item != null).Select(item => item.Name));
        Assert.Equal("A", Game1.player.items[24].Name);
        Press("Alt_L", "1");
        // After the turn, row 0 holds B and row 1 holds C. Alt+1 swaps those two rows.
        Assert.Equal("C", Game1.player.items[0].Name);
        Assert.Equal("B", Game1.player.items[12].Name);
        Press("Alt_L", "2");
        // Row 0 now holds C and row 2 holds A. Alt+2 swaps rows 0 and 2.
        Assert.Equal("A", Game1.player.items[0].Name);
        Assert.Equal("C", Game1.player.items[24].Name);
        // A backpack of two rows has no third row to swap.
        Reset(24, (0, Item("A", 1)));
        Press("Alt_L", "2");
        Assert.Equal("A", Game1.player.items[0].Name);
    }

    [Fact]
    public void QuickStack_SpaceMergesEachKindOnce()
    {
        Reset(36, (0, Item("Wood", 5)), (3, Item("Axe", 1, 1)), (12, Item("Wood", 990)), (13, Item("Wood", 5)), (14, Item("Wood", 10)));
        Press("e");
        Press("space");
        var items = Game1.player.items;
        // Merging frees slots but must not shrink the list.
        Assert.Equal(36, items.Count);
        Assert.Equal(1010, Total(items, "Wood"));
        // The locked hotbar and the axe fill from the front, the merged stacks from the back.
        Assert.Equal(new[] { "Wood", "Axe" }, items.Take(2).Select(item => item.Name));
        // Outside slot 0 the Wood adds up to 990 + 5 + 10 = 1005. That becomes stacks of 999 and
        // 6, in the last two slots with the 6 first.
        Assert.Equal(new[] { 6, 999 }, items.Skip(34).Select(item => item.Stack));
        // The result must be written into the list the open menu shows, not into a new list.
        Assert.Same(items, Inventory.GetInventory(Game1.activeClickableMenu).actualInventory);
    }

    [Fact]
    public void LockHotbar_TildeTogglesTheLockAndItsIcon()
    {
        Reset(36);
        Press("e");
        // The lock icon sits on the hotbar row of the inventory page.
        Assert.Equal(new Color(64, 64, 64), Pixel(266, 220));
        // The icon is made once, not on every frame.
        var resources = Game1.graphics.GraphicsDevice.GetPrivateField<List<System.WeakReference>>("_resources");
        int count = 0;
        // The device's resource list is read on the game thread, where it changes.
        OnGame(() => count = resources.Count);
        Frames(5);
        OnGame(() => Assert.Equal(count, resources.Count));
        // Grave alone toggles the lock; with Alt held it turned the rows in the test above.
        Press("grave");
        Assert.False(Data.LockHotbar.ToBool);
        // The new value reaches config.json at once, with no further step.
        Assert.Equal("false", ConfigFile()["LockHotbar"]);
        Assert.NotEqual(new Color(64, 64, 64), Pixel(266, 220));
    }

    [Fact]
    public void StatsPanel_BoxesLeftOfTheMenuWithATooltip()
    {
        Reset(36);
        Press("e");
        // The menu starts at x 224, so wheat at x 150 is the panel to its left.
        Assert.Equal(Color.Wheat, Pixel(150, 200));
        Assert.Equal(Background, Pixel(180, 410));
        // Over the last box, its detail shows under the mouse.
        MoveMouse(140, 370);
        Assert.Equal(Color.Wheat, Pixel(180, 410));
        Press("Escape");
        // The change is made between menus on the game thread, so the next E opens the menu
        // without the panel.
        OnGame(() => Data.ShowStats.Value = false);
        Press("e");
        Assert.Equal(Background, Pixel(150, 200));
    }

    [Fact]
    public void Buttons_NameTooltipAndClickOnRelease()
    {
        Reset(36);
        Press("e");
        MoveMouse(16, 16);
        // Wheat away from the button, under the mouse, is the name tooltip.
        Assert.Equal(Color.Wheat, Pixel(60, 60));
        Xdotool("mousedown 1");
        Frames();
        // Pressing the button alone does nothing; the menu changes only on release.
        Assert.IsType<GameMenu>(Game1.activeClickableMenu);
        Xdotool("mouseup 1");
        Frames();
        Assert.IsType<SmartModMenu>(Game1.activeClickableMenu);
    }

    [Fact]
    public void SettingsMenu_F1FlipsASwitchAndRebindsAKey()
    {
        var backpack = Reset(36, (12, Item("Wood", 5)));
        var chest = Game1.chest = new List<Item> { Item("Wood", 5) };
        Press("F1");
        Assert.IsType<SmartModMenu>(Game1.activeClickableMenu);
        // Rows are 20 pixels from y 48: DisplayButton is row 2, SmartStroageKeyA row 5.
        Click(400, 95);
        Click(400, 155);
        // Shift alone is ignored while the row waits. Q, pressed with Shift held, binds both keys.
        Press("Shift_L", "q");
        Press("Escape");
        Assert.Null(Game1.activeClickableMenu);
        Assert.Equal("false", ConfigFile()["DisplayButton"]);
        // The names are sorted, so the check does not depend on the order the keys were stored in.
        Assert.Equal(new[] { "LeftShift", "Q" }, ConfigFile()["SmartStroageKeyA"].Split('+').OrderBy(key => key));
        Press("c");
        // With DisplayButton off, no button is drawn over the chest menu.
        Assert.Equal(Background, Pixel(16, 16));
        Press("Tab");
        // Tab no longer stacks anything, so slot 12 keeps its 5 Wood.
        Assert.Equal(5, backpack[12].Stack);
        Press("Shift_L", "q");
        // The new binding stacks the backpack's 5 Wood onto the chest's 5, giving 10.
        Assert.Equal(10, chest[0].Stack);
    }
}
