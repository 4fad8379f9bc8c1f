// The start: does the mod loader's part and no more. Loads the save, creates the mod, calls its
// Entry and runs the stand-in game.
using System;
using System.IO;
using StardewValley;

SaveGame.Load(args.Length > 0 ? args[0] : Path.Combine(AppContext.BaseDirectory, "save.xml"));
new SmartMod.SmartMod().Entry();
using (var game = new Game1())
{
    game.Run();
}
