// Stand-in for the game's items: Item and StardewValley.Object, with the values a save gives them.
namespace StardewValley
{
    public class Item
    {
        public string Name;
        public int parentSheetIndex;
        public int Stack = 1;
        public int price;
        public int maxStack = 999;

        public int salePrice() => price;
        public int maximumStackSize() => maxStack;
        public bool canStackWith(Item other) => other != null && other.Name == Name && maxStack > 1;
    }

    public class Object : Item
    {
        public int quality;
    }
}
