/*
 * A XAML view that shows an error message label and an optional field indicator, copying two
 * bindable properties onto those child controls through change callbacks.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZendaLio.Forms.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ErrorBanner : ContentView
	{
		public ErrorBanner()
		{
			InitializeComponent();

			// The callbacks run only when a value changes, so the current values are copied once
			// here, after InitializeComponent has created the named controls.
			FieldIndicator.IsVisible = ShowFieldIndicator;
			Label.Text = Text;
		}

		public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(ErrorBanner), default(string),
			propertyChanged: OnTextPropertyChanged);

		public string Text
		{
			get => (string)GetValue(TextProperty);
			set => SetValue(TextProperty, value);
		}

		/// <summary>
		/// Casting with as means a non-string value leaves the label with null text.
		/// </summary>
		static void OnTextPropertyChanged(BindableObject bindable, object oldValue, object newValue)
		{
			((ErrorBanner)bindable).Label.Text = newValue as string;
		}

		public static readonly BindableProperty ShowFieldIndicatorProperty =
			BindableProperty.Create(nameof(ShowFieldIndicator), typeof(bool), typeof(ErrorBanner), default(bool),
				propertyChanged: OnShowFieldIndicatorPropertyChanged);

		public bool ShowFieldIndicator
		{
			get => (bool)GetValue(ShowFieldIndicatorProperty);
			set => SetValue(ShowFieldIndicatorProperty, value);
		}

		static void OnShowFieldIndicatorPropertyChanged(BindableObject bindable, object oldValue, object newValue)
		{
			((ErrorBanner)bindable).FieldIndicator.IsVisible = (bool)newValue;
		}
	}
}
