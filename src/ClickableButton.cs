using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;

namespace SvLib
{
    public class ClickableButton
    {
        public string Name { get; }
        /// <summary>
        /// The button's cell in its texture.
        /// </summary>
        public Rectangle Bound { get; }
        /// <summary>
        /// Where the button was last drawn on screen, and how large.
        /// </summary>
        public Point Location { get; set; }
        public xTile.Dimensions.Size Size { get; set; }

        public ClickableButton(Rectangle bound, string name, string hoverText)
        {
            Bound = bound;
            Name = name;
        }

        public bool IsHover(int x, int y)
        {
            return new Rectangle(Location.X, Location.Y, Size.Width, Size.Height).Contains(x, y);
        }

        public bool IsHover(Point point)
        {
            return IsHover(point.X, point.Y);
        }

        /// <summary>
        /// The buttons that bear those names, in the order of the names.
        /// </summary>
        public static List<ClickableButton> GetByName(List<string> names, List<ClickableButton> buttons)
        {
            return names.SelectMany(name => buttons.Where(button => button.Name == name)).ToList();
        }
    }
}
