// Stand-in for the game's mod loader (StardewModdingAPI): the mod base class, its log and the three
// events the mod subscribes to, with a public way for the stand-in game to raise each.
using System;
using Microsoft.Xna.Framework.Input;

namespace StardewModdingAPI
{
    public abstract class Mod
    {
        public virtual void Entry(params object[] objects) { }
    }

    public static class Log
    {
        public static void Info(object message) => Console.WriteLine(message);
    }
}

namespace StardewModdingAPI.Events
{
    public class EventArgsKeyPressed : EventArgs
    {
        public Keys KeyPressed;
        public EventArgsKeyPressed(Keys key) { KeyPressed = key; }
    }

    public static class GameEvents
    {
        public static event EventHandler LoadContent;
        public static void InvokeLoadContent() => LoadContent?.Invoke(null, EventArgs.Empty);
    }

    public static class ControlEvents
    {
        public static event EventHandler<EventArgsKeyPressed> KeyPressed;
        public static void InvokeKeyPressed(Keys key) => KeyPressed?.Invoke(null, new EventArgsKeyPressed(key));
    }

    public static class GraphicsEvents
    {
        public static event EventHandler DrawTick;
        public static void InvokeDrawTick() => DrawTick?.Invoke(null, EventArgs.Empty);
    }
}
