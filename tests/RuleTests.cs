// The rules the jobs rest on: key sets, settings kept in config.json, the separate row-switching
// switch and a backpack smaller than a chest.
using System;
using System.IO;
using System.Linq;
using Microsoft.Xna.Framework.Input;
using StardewValley;
using SvLib;
using Xunit;
using static GameHost;

public class RuleTests
{
    [Fact]
    public void KeySets_CompareAsWholeSetsInAnyOrder()
    {
        // IsSame is whole-set equality: order does not matter, and a missing or extra key fails.
        Assert.True(InputParse.IsSame(new[] { Keys.LeftShift, Keys.Tab }, Data.SmartStroageKeyB.ToKeys));
        Assert.False(InputParse.IsSame(new[] { Keys.Tab }, Data.SmartStroageKeyB.ToKeys));
        Assert.False(InputParse.IsSame(new[] { Keys.Tab, Keys.LeftShift, Keys.LeftControl }, Data.SmartStroageKeyB.ToKeys));
        // ToKeys keeps the stored order, which this ordered array comparison checks.
        Assert.Equal(new[] { Keys.Tab, Keys.LeftShift, Keys.LeftControl }, Data.SmartStroageKeyD.ToKeys);
    }

    [Fact]
    public void Config_LoadKeepsStoredValuesWritesDefaultsAndStoresChanges()
    {
        Reset(36);
        var path = Path.GetTempFileName();
        // Only two settings are stored, so Load must fill in the rest; DisplayButton is stored as
        // the string false.
        File.WriteAllText(path, "{\"DisplayButton\": \"false\", \"SmartStroageKeyA\": \"Q\"}");
        try
        {
            Config.Load(path);
            Assert.False(Data.DisplayButton.ToBool);
            Assert.Equal(new[] { Keys.Q }, Data.SmartStroageKeyA.ToKeys);
            // Load writes every missing field back with its default, leaving one entry per field.
            Assert.Equal(Config.Fields.Count, ConfigFile(path).Count);
            Assert.Equal("F1", ConfigFile(path)["OpenMenuKey"]);
            // Setting a value writes the file at once, with no separate save step.
            Data.QuikeStack.Value = false;
            Assert.Equal("false", ConfigFile(path)["QuikeStack"]);
            // An unknown key name does not fail Load; the ArgumentException waits until ToKeys
            // parses it.
            File.WriteAllText(path, "{\"SmartStroageKeyA\": \"Tab+Nope\"}");
            Config.Load(path);
            Assert.Throws<ArgumentException>(() => Data.SmartStroageKeyA.ToKeys);
        }
        finally
        {
            // Loading null restores defaults, as the true DisplayButton afterwards shows, so later
            // tests start from them.
            Config.Load(null);
            File.Delete(path);
        }
        Assert.True(Data.DisplayButton.ToBool);
    }

    [Fact]
    public void SwitchRows_HasItsOwnHotkeySwitch()
    {
        Reset(36, (0, Item("A", 1)));
        // Turning off the quick-stack hotkey must not stop the row switch: Alt_L with grave still
        // moves A from slot 0 to 24.
        OnGame(() => Data.QuikeStackHotkey.Value = false);
        Press("Alt_L", "grave");
        Assert.Equal("A", Game1.player.items[24].Name);
        OnGame(() => Data.SwitchSlotHotkey.Value = false);
        // With SwitchSlotHotkey off the same keys leave A in slot 24.
        Press("Alt_L", "grave");
        Assert.Equal("A", Game1.player.items[24].Name);
    }

    [Fact]
    public void QuickStack_KeepsASmallBackpackItsSize()
    {
        // After the keys the 24-slot backpack still has 24 slots, and the stacks of 5 and 7 are
        // merged into 12 in the last slot.
        Reset(24, (12, Item("Wood", 5)), (20, Item("Wood", 7)));
        Press("e");
        Press("space");
        Assert.Equal(24, Game1.player.items.Count);
        Assert.Equal(12, Game1.player.items[23].Stack);
    }
}
