// Stand-in for the game's player: the backpack and the stats the mod shows, as a save gives them.
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace StardewValley
{
    public class Farmer
    {
        public int MaxItems = 36;
        [XmlArrayItem("Object", typeof(Object), IsNullable = true)]
        public List<Item> items = new List<Item>();
        public int health, maxHealth, stamina, maxStamina, LuckLevel, speed, Level;
        public int farmingLevel, fishingLevel, foragingLevel, miningLevel, combatLevel;
        public int[] experiencePoints = new int[6];

        public int freeSpotsInInventory() => items.Take(MaxItems).Count(item => item == null);
    }
}
