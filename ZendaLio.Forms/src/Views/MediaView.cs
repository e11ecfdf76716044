/*
 * Abstract view that declares five bindable properties: two Flurl Url values, two strings and an
 * ICommand. Each has a null default and OneWay binding, so values flow from the binding source
 * into the view but not back. No code here reads the values or executes the command.
 */
using System.Windows.Input;
using Flurl;
using Xamarin.Forms;

namespace ZendaLio.Forms.Views
{
	public abstract class MediaView : View
	{
		/// <summary>
		/// The registered name comes from nameof, so it matches the CLR wrapper; bindings and
		/// property-changed notifications use this name.
		/// </summary>
		public static readonly BindableProperty SourceProperty =
			BindableProperty.Create(propertyName: nameof(Source), returnType: typeof(Url), declaringType: typeof(MediaView), defaultValue: default(Url), defaultBindingMode: BindingMode.OneWay);

		public static readonly BindableProperty DescriptionProperty =
			BindableProperty.Create(propertyName: nameof(Description), returnType: typeof(string), declaringType: typeof(MediaView), defaultValue: default(string), defaultBindingMode: BindingMode.OneWay);

		public static readonly BindableProperty FilenameProperty =
			BindableProperty.Create(propertyName: nameof(Filename), returnType: typeof(string), declaringType: typeof(MediaView), defaultValue: default(string), defaultBindingMode: BindingMode.OneWay);

		public static readonly BindableProperty FeaturedImageUrlProperty =
			BindableProperty.Create(propertyName: nameof(FeaturedImageUrl), returnType: typeof(Url), declaringType: typeof(MediaView), defaultValue: default(Url), defaultBindingMode: BindingMode.OneWay);

		/// <summary>
		/// The default is null, so code executing this command has to allow for no command being
		/// bound.
		/// </summary>
		public static readonly BindableProperty PlayedCommandProperty =
			BindableProperty.Create(propertyName: nameof(PlayedCommand), returnType: typeof(ICommand), declaringType: typeof(MediaView), defaultValue: default(ICommand), defaultBindingMode: BindingMode.OneWay);

		/// <summary>
		/// Bindings set values through the BindableProperty without calling these wrappers. Logic
		/// added to a setter would therefore not run for bound values.
		/// </summary>
		public ICommand PlayedCommand
		{
			get => (ICommand)GetValue(PlayedCommandProperty);
			set => SetValue(PlayedCommandProperty, value);
		}

		public Url Source
		{
			get => (Url)GetValue(SourceProperty);
			set => SetValue(SourceProperty, value);
		}

		public string Description
		{
			get => (string)GetValue(DescriptionProperty);
			set => SetValue(DescriptionProperty, value);
		}

		public string Filename
		{
			get => (string)GetValue(FilenameProperty);
			set => SetValue(FilenameProperty, value);
		}

		public Url FeaturedImageUrl
		{
			get => (Url)GetValue(FeaturedImageUrlProperty);
			set => SetValue(FeaturedImageUrlProperty, value);
		}
	}
}
