// Stand-in for MindFusion.Drawing (the brushes and image alignment of MindFusion Diagramming),
// with only what PMTool's ProcessControl uses.
using System.Drawing;
using System.Globalization;

namespace MindFusion.Drawing
{
    /// <summary>Fills diagram items and backgrounds.</summary>
    public abstract class Brush
    {
        internal static Color ColorOf(Brush brush, Color fallback)
        {
            SolidBrush solid = brush as SolidBrush;
            return solid != null ? solid.Color : fallback;
        }
    }

    /// <summary>A brush of one colour.</summary>
    public class SolidBrush : Brush
    {
        public SolidBrush(Color color)
        {
            Color = color;
        }

        /// <summary>Makes the brush from a colour written "#AARRGGBB".</summary>
        public SolidBrush(string color)
            : this(Color.FromArgb(unchecked((int)uint.Parse(color.TrimStart('#'), NumberStyles.HexNumber))))
        {
        }

        public Color Color { get; set; }
    }

    /// <summary>How a background image is placed (stored only).</summary>
    public enum ImageAlign
    {
        Stretch
    }
}
