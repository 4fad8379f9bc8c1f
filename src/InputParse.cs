using System.Collections.Generic;
using Microsoft.Xna.Framework.Input;

namespace SvLib
{
    public static class InputParse
    {
        /// <summary>
        /// True when both hold the same keys in any order, so Tab alone is not Tab+LeftShift.
        /// </summary>
        public static bool IsSame(IEnumerable<Keys> keys, IEnumerable<Keys> keysOther)
        {
            return new HashSet<Keys>(keys).SetEquals(keysOther);
        }
    }
}
