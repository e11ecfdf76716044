namespace ZendaLio.Forms.Views
{
    /// <summary>
    /// Gradient that always runs top to bottom.
    /// </summary>
    public class VerticalGraduatedFillView : GraduatedFillView
    {
        public VerticalGraduatedFillView()
        {
            Angle = FromTop;
        }
    }
}
