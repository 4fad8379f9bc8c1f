/*
 * Declares an empty Control class with only a parameterless constructor.
 */
using Microsoft.Xna.Framework.Input;

namespace SvLib.Control
{
    public class Control
    {
        public Control() { }
    }
}
