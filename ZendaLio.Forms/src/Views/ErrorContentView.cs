/*
 * Builds a centred stack of a message and a Retry button. Their text and command come by path
 * bindings from whatever binding context the view inherits, so any context exposing those two
 * members can use it.
 */
using Xamarin.Forms;

namespace ZendaLio.Forms.Views
{
    /// <summary>
    /// Full-size error state: the context's ErrorMessage and a retry button running its
    /// RetryCommand.
    /// </summary>
    public class ErrorContentView : ContentView
    {
        public ErrorContentView()
        {
            var message = new Label
            {
                HorizontalTextAlignment = TextAlignment.Center,
                Margin = new Thickness(40, 0)
            };
            message.SetBinding(Label.TextProperty, "ErrorMessage");
            // The colour is a dynamic resource, so replacing PrimaryBodyColor recolours the
            // message without rebuilding the view.
            message.SetDynamicResource(Label.TextColorProperty, "PrimaryBodyColor");

            var retry = new Button
            {
                Text = "Retry",
                HorizontalOptions = LayoutOptions.Center
            };
            retry.SetBinding(Button.CommandProperty, "RetryCommand");

            Content = new StackLayout
            {
                Spacing = 20,
                VerticalOptions = LayoutOptions.Center,
                Children = { message, retry }
            };
        }
    }
}
