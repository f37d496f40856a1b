/*
 * Each of the three properties builds a new, empty 16-by-16 Bitmap on every read, so each caller
 * gets its own image to dispose.
 */
using System.Drawing;

namespace CytaRa.Sage50c.Properties
{
    /// <summary>The add-in's images (blank placeholders).</summary>
    public static class Resources
    {
        public static Bitmap Search_001_161 => new Bitmap(16, 16);
        public static Bitmap Print => new Bitmap(16, 16);
        public static Bitmap settings16x16 => new Bitmap(16, 16);
    }
}
