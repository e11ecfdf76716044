using Xamarin.Forms;

namespace ZendaLio.Forms.Views.Social
{
    /// <summary>
    /// The editor a comment is written in; the platform renderer colours its @mentions and grows it
    /// with its text.
    /// </summary>
    public class CommentCompositionEditor : Editor
    {
        public static readonly BindableProperty PlaceholderTextProperty = BindableProperty.Create(nameof(PlaceholderText), typeof(string), typeof(CommentCompositionEditor));

        public string PlaceholderText
        {
            get => (string)GetValue(PlaceholderTextProperty);
            set => SetValue(PlaceholderTextProperty, value);
        }

        /// <summary>
        /// While set, every text change measures the editor again.
        /// </summary>
        public bool NeedToInvalidate { get; set; }

        public void CallInvalidateMeasure() => InvalidateMeasure();
    }
}
