using Xamarin.Forms;
using Xamarin.Forms.Shapes;

namespace ZendaLio.Forms.Views
{
    /// <summary>
    /// Small upward triangle in the error colour that points from an error banner to its field.
    /// </summary>
    public class ErrorTriangleView : ContentView
    {
        public ErrorTriangleView()
        {
            var triangle = new Polygon
            {
                Aspect = Stretch.Fill,
                Points = new PointCollection { new Point(0, 1), new Point(0.5, 0), new Point(1, 1) },
                Fill = new SolidColorBrush(Styles.ErrorColor)
            };
            if (Application.Current?.Resources != null
                && Application.Current.Resources.TryGetValue("ErrorColor", out var value)
                && value is Color color)
            {
                triangle.Fill = new SolidColorBrush(color);
            }
            Content = triangle;
        }
    }
}
