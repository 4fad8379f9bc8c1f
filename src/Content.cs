using System.IO;
using System.Linq;
using Microsoft.Xna.Framework.Graphics;

namespace SvLib
{
    public static class Content
    {
        /// <summary>
        /// The folder of SmartMod.dll.
        /// </summary>
        public static string Folder => Path.GetDirectoryName(typeof(Content).Assembly.Location);

        public static Stream GetStream(string[] parts)
        {
            return File.OpenRead(Path.Combine(parts.Prepend(Folder).ToArray()));
        }

        /// <summary>
        /// Closes the stream once the texture is made.
        /// </summary>
        public static Texture2D CreateTexture(GraphicsDevice device, Stream stream)
        {
            using (stream)
            {
                return Texture2D.FromStream(device, stream);
            }
        }
    }
}
