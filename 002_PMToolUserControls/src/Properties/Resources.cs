using System.Drawing;

namespace PMTool.Properties
{
    /// <summary>The images of trees and menus: blank 16x16 placeholders.</summary>
    internal static class Resources
    {
        /// <summary>A closed folder.</summary>
        public static Bitmap folder16 => new Bitmap(16, 16);

        /// <summary>An open folder.</summary>
        public static Bitmap folder_open16 => new Bitmap(16, 16);

        /// <summary>A process.</summary>
        public static Bitmap process16 => new Bitmap(16, 16);

        /// <summary>A class.</summary>
        public static Bitmap text => new Bitmap(16, 16);
    }
}
