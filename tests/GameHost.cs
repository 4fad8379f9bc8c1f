// Runs the stand-in game once for all tests, on a thread of its own, with the mod loaded as the
// example loads it. Keys and the mouse are pressed with xdotool on the Xvfb display.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Threading;
using Microsoft.Xna.Framework;
using StardewModdingAPI.Events;
using StardewValley;
using SvLib;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class GameHost
{
    private static readonly Lazy<bool> started = new Lazy<bool>(Start);
    private static Exception gameError;

    private static bool Start()
    {
        File.Delete(Path.Combine(Content.Folder, "config.json"));
        SaveGame.Load(Path.Combine(AppContext.BaseDirectory, "save.xml"));
        new SmartMod.SmartMod().Entry();
        new Thread(() =>
        {
            try { using (var game = new Game1()) game.Run(); }
            catch (Exception e) { gameError = e; }
        }) { IsBackground = true }.Start();
        return true;
    }

    /// <summary>
    /// Runs the action on the game's thread, at the end of the next draw tick.
    /// </summary>
    public static void OnGame(Action action)
    {
        _ = started.Value;
        var done = new ManualResetEventSlim();
        Exception error = null;
        EventHandler handler = null;
        handler = (s, e) =>
        {
            GraphicsEvents.DrawTick -= handler;
            try { action(); } catch (Exception ex) { error = ex; }
            done.Set();
        };
        GraphicsEvents.DrawTick += handler;
        if (!done.Wait(10000)) throw new TimeoutException("the game stopped drawing", gameError);
        if (error != null) throw error;
    }

    public static void Frames(int count = 3)
    {
        for (int i = 0; i < count; i++) OnGame(() => { });
    }

    public static void Xdotool(string args)
    {
        using (var process = Process.Start("xdotool", args)) process.WaitForExit();
    }

    /// <summary>
    /// Holds the keys down one after another, as a person presses a combination, then lets go.
    /// </summary>
    public static void Press(params string[] keys)
    {
        foreach (var key in keys) { Xdotool("keydown " + key); Frames(); }
        foreach (var key in keys.Reverse()) Xdotool("keyup " + key);
        Frames();
    }

    /// <summary>
    /// Ends with a relative move: SDL reads the pointer anew on such input, not on a warp.
    /// </summary>
    public static void MoveMouse(int x, int y)
    {
        Xdotool($"mousemove {x - 1} {y} mousemove_relative 1 0");
        Frames();
    }

    public static void Click(int x, int y)
    {
        MoveMouse(x, y);
        Xdotool("mousedown 1");
        Frames();
        Xdotool("mouseup 1");
        Frames();
    }

    public static Color Pixel(int x, int y)
    {
        var data = new Color[1];
        OnGame(() => Game1.graphics.GraphicsDevice.GetBackBufferData(new Rectangle(x, y, 1, 1), data, 0, 1));
        return data[0];
    }

    public static StardewValley.Object Item(string name, int stack, int maxStack = 999)
    {
        return new StardewValley.Object { Name = name, Stack = stack, maxStack = maxStack, price = 10 };
    }

    /// <summary>
    /// A backpack of the given size with the given items in their slots, every setting at its
    /// default and no menu open.
    /// </summary>
    public static List<Item> Reset(int size, params (int slot, Item item)[] items)
    {
        var backpack = new List<Item>(new Item[size]);
        foreach (var (slot, item) in items) backpack[slot] = item;
        OnGame(() =>
        {
            foreach (var field in Config.Fields) field.Value = field.DefaultValue;
            Game1.activeClickableMenu = null;
            Game1.player.MaxItems = size;
            Game1.player.items = backpack;
        });
        MoveMouse(1200, 700);
        return backpack;
    }

    public static Dictionary<string, string> ConfigFile(string path = null)
    {
        return JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(path ?? Path.Combine(Content.Folder, "config.json")));
    }

    public static int Total(IEnumerable<Item> items, string name)
    {
        return items.Where(item => item?.Name == name).Sum(item => item.Stack);
    }
}
