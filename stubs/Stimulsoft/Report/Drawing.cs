// Stand-in for Stimulsoft.Base.Drawing border types (no vendor source recalled; written from the
// callers in the parts).
using System.Drawing;

namespace Stimulsoft.Base.Drawing
{
    public enum StiBorderSides
    {
        None,
        All
    }

    public enum StiPenStyle
    {
        Solid
    }

    /// <summary>
    /// The sides of a component that get a line, with the line's colour, size and style.
    /// </summary>
    public class StiBorder
    {
        public StiBorder()
            : this(StiBorderSides.None, Color.Black, 1, StiPenStyle.Solid)
        {
        }

        public StiBorder(StiBorderSides side, Color color, double size, StiPenStyle style)
        {
            this.Side = side;
            this.Color = color;
            this.Size = size;
            this.Style = style;
        }

        public StiBorderSides Side { get; set; }
        public Color Color { get; set; }
        public double Size { get; set; }
        public StiPenStyle Style { get; set; }
    }
}
