/*
 * Holds spacing for four sides as doubles, one settable value per side; the constructor takes them
 * as left, top, right, bottom.
 */
namespace ZendaLio.Portable
{
    public class Margin
    {
        public double Left { get; set; }
        public double Top { get; set; }
        public double Right { get; set; }
        public double Bottom { get; set; }

        public Margin(double left, double top, double right, double bottom)
        {
            Left = left;
            Top = top;
            Right = right;
            Bottom = bottom;
        }
    }
}
