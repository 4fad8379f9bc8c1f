// Stand-in for the game's save loading: an XML save holding the farmer and one chest's items.
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace StardewValley
{
    public class SaveGame
    {
        public Farmer player;
        [XmlArrayItem("Object", typeof(Object), IsNullable = true)]
        public List<Item> chest = new List<Item>();

        public static void Load(string path)
        {
            using (var stream = File.OpenRead(path))
            {
                var save = (SaveGame)new XmlSerializer(typeof(SaveGame)).Deserialize(stream);
                while (save.player.items.Count < save.player.MaxItems) save.player.items.Add(null);
                Game1.player = save.player;
                Game1.chest = save.chest;
                Game1.hasLoadedGame = true;
            }
        }
    }
}
