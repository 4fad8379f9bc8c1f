// SvLib's own calls, with their round trips and error paths.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using SvLib;
using SvLib.Control;
using StardewValley;
using StardewValley.Menus;
using Xunit;
using static GameHost;

public class LibraryTests
{
    private class Secret
    {
        private int number = 1;
        private string Text { get; set; } = "a";
        private int Twice(int x) => x * 2;
        private int Fail() => throw new InvalidOperationException();
    }

    [Fact]
    public void EncodeUnicode_RoundTripsAndLeavesNearMisses()
    {
        Assert.Equal("\\u4e2d\\u0041", Encode.Unicode.ChineseToUnicode("中A"));
        // Decoding also accepts uppercase hex, so it is not tied to the case the encoder writes.
        Assert.Equal("中A", Encode.Unicode.UnicodeToChinese("\\u4E2D\\u0041"));
        // An escape with only three hex digits comes back unchanged rather than half decoded, and
        // null yields an empty string.
        Assert.Equal("\\u4e2", Encode.Unicode.UnicodeToChinese("\\u4e2"));
        Assert.Equal("", Encode.Unicode.UnicodeToChinese(null));
    }

    [Fact]
    public void Encryption_Md5AndDesRoundTrip()
    {
        // Get joins the digest bytes with dashes, while GetPassword gives the same uppercase hex
        // with no separators.
        Assert.Equal("90-01-50-98-3C-D2-4F-B0-D6-96-3F-7D-28-E1-7F-72", Encryption.MD5.Get("abc"));
        Assert.Equal("90DAD17FCFF9DC007EECF3757E79146E", Encryption.MD5.GetPassword("abc"));
        var secret = Encryption.DES.EncryptString("12345678", "hello");
        // Twelve characters is the Base64 form of one 8-byte block, so the five-byte text is
        // padded to a full block.
        Assert.Equal(12, secret.Length);
        // The padding is zero bytes and decryption keeps them, so callers get three trailing NULs
        // back.
        Assert.Equal("hello\0\0\0", Encryption.DES.DecryptString("12345678", secret));
        // A key shorter than eight characters throws on encryption, yet decryption with it returns
        // an empty string instead.
        Assert.Throws<ArgumentOutOfRangeException>(() => Encryption.DES.EncryptString("short", "hello"));
        Assert.Equal("", Encryption.DES.DecryptString("short", secret));
        Assert.Throws<FormatException>(() => Encryption.DES.DecryptString("12345678", "not base64!"));
    }

    [Fact]
    public void Reflex_ReadsAndWritesPrivateMembers()
    {
        var secret = new Secret();
        secret.SetPrivateField("number", 5);
        Assert.Equal(5, secret.GetPrivateField<int>("number"));
        secret.SetPrivateProperty("Text", "b");
        Assert.Equal("b", secret.GetPrivateProperty<string>("Text"));
        Assert.Equal(6, secret.CallPrivateMethod<int>("Twice", 3));
        // An unknown field name ends in NullReferenceException rather than a lookup error.
        Assert.Throws<NullReferenceException>(() => secret.GetPrivateField<int>("missing"));
        // An exception from the invoked method arrives wrapped in TargetInvocationException.
        Assert.Throws<TargetInvocationException>(() => secret.CallPrivateMethod<int>("Fail"));
    }

    [Fact]
    public void SimpleTimer_RunsItsHandlerOnlyOnceEnabled()
    {
        var fired = new ManualResetEventSlim();
        // A new timer does not run until Enabled is set, so the first 100 ms wait must time out;
        // disposing it stops it firing after the test.
        using (var timer = new SimpleTimer((s, e) => fired.Set()) { Interval = 10 })
        {
            Assert.False(fired.Wait(100));
            timer.Enabled = true;
            Assert.True(fired.Wait(5000));
        }
    }

    [Fact]
    public void MenuAndMenuPage_TellTheMenusApart()
    {
        // The first argument is the backpack size, as the 24-slot case in RuleTests shows.
        Reset(36);
        var chest = new ItemGrabMenu(new List<Item>(), ItemGrabMenu.source_chest);
        var gameMenu = new GameMenu();
        Assert.True(chest.IsChest());
        // Only the chest source number counts as a chest; source 0 is another grab menu.
        Assert.False(new ItemGrabMenu(new List<Item>(), 0).IsChest());
        // The game menu itself is not an inventory menu; only its current page is an inventory
        // page.
        Assert.False(gameMenu.IsInventoryMenu());
        // Menus without pages give null pages and tab index -1 instead of throwing.
        Assert.Null(chest.GetPages());
        Assert.Equal(-1, chest.GetTabIndex());
        Assert.True(gameMenu.GetPages()[gameMenu.GetTabIndex()].IsInventoryPage());
        Assert.Single(gameMenu.GetGameMenuTab());
        Menu.Set(gameMenu);
        Assert.Same(gameMenu, Menu.Get);
        // Clearing the active menu keeps it from reaching later tests.
        Menu.Set(null);
    }

    [Fact]
    public void Inventory_AddsRemovesAndComparesItems()
    {
        Reset(36);
        var wood = Item("Wood", 5);
        var chest = new InventoryMenu(new List<Item> { Item("Stone", 1) });
        // With the final true the one-item list takes Wood at index 1 and then counts 34 free
        // spots of 36.
        Assert.True(Inventory.AddItem(chest, wood, 36, true));
        Assert.Same(wood, chest.actualInventory[1]);
        Assert.Equal(34, Inventory.GetSpotsFree(chest));
        Assert.False(Inventory.AddItem(chest, Item("Clay", 1), 2));
        // Removal goes by reference, so an equal Wood stack of 5 that is another object leaves the
        // slot alone.
        Inventory.RemoveItem(chest, Item("Wood", 5), 2);
        Assert.Same(wood, chest.actualInventory[1]);
        Inventory.RemoveItem(chest, wood, 2);
        // Removing the stored object sets its slot to null rather than shrinking the list.
        Assert.Null(chest.actualInventory[1]);
        // SameKind ignores stack size, so Wood with 9 matches Wood with 5.
        Assert.True(wood.SameKind(Item("Wood", 9)));
        Assert.False(wood.SameKind(Item("Stone", 5)));
        Assert.False(Item("Sword", 1, 2).CanStack());
        Assert.Throws<InvalidCastException>(() => new Item { Name = "Wood" }.SameKind(wood));
        // Without the final flag, adding to an empty list with capacity 1 throws
        // ArgumentOutOfRangeException.
        Assert.Throws<ArgumentOutOfRangeException>(() => Inventory.AddItem(new InventoryMenu(new List<Item>()), wood, 1));
    }
}
