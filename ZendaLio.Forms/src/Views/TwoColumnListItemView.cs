/*
 * Builds one square picture tile whose layers sit stacked in a single grid cell, and passes taps
 * on the tile to the bound list item's tap command. Each time the binding context changes, the
 * image source, type icon, date row, title and download icon are refilled from that item. On
 * Android that refill step returns at once, so the tile keeps what the constructor set.
 */
using System;
using System.Text;

using ZendaLio.Forms.Resources;
using ZendaLio.Forms.ValueConverters;
using ZendaLio.Portable;
using ZendaLio.Portable.ViewModels.Content;

using Xamarin.Forms;

namespace ZendaLio.Forms.Views
{
	public class TwoColumnListItemView : ContentView
	{
		const int NumColumns = 2;

		readonly TabImageView _image;
		readonly Image _icon;
		readonly LayoutIconNameConverter _iconNameConverter;
		readonly LayoutAcknowledgementIconNameConverter _acknowledgementIconNameConverter;
		readonly GraduatedFillView _graduatedFillView;
		readonly Image _fileDownloadIcon;
		readonly Label _titleLabel;
		readonly Label _timeLabel;
		/// <summary>
		/// Fixed to 20; used as the date label's height, the title's bottom margin and the shade's
		/// downward shift.
		/// </summary>
		readonly double _clockHeight;
		readonly GraduatedFillView _backgroundColorShade;

		/// <summary>
		/// Null whenever the binding context is not a ListItemViewModel, which every use below
		/// checks for.
		/// </summary>
		ListItemViewModel ViewModel => BindingContext as ListItemViewModel;

		/// <summary>
		/// One tile of a two-column list: the picture fills it, with the title and date over a
		/// shade at the bottom and the type and download icons on top.
		/// </summary>
		public TwoColumnListItemView()
		{
			_clockHeight = 20;
			_iconNameConverter = new LayoutIconNameConverter();
			_acknowledgementIconNameConverter = new LayoutAcknowledgementIconNameConverter();

			_image = new TabImageView { Aspect = Aspect.AspectFill, AspectRatio = 1 };
			_image.SetDynamicResource(BackgroundColorProperty, "SoftBackgroundColor");
			_graduatedFillView = new GraduatedFillView { Style = Styles.LightToDarkScrim };
			_backgroundColorShade = new GraduatedFillView { Style = Styles.LightToDarkScrim, VerticalOptions = LayoutOptions.End, HeightRequest = 60 };
			_icon = new Image { Style = Styles.LightListIcon, HorizontalOptions = LayoutOptions.Start, VerticalOptions = LayoutOptions.Start, Margin = 8 };
			_fileDownloadIcon = new Image { Style = Styles.LightListIcon, Source = ThriveImages.Doc, HorizontalOptions = LayoutOptions.End, VerticalOptions = LayoutOptions.Start, Margin = 8, IsVisible = false };
			_titleLabel = new Label { Style = Styles.LightListTitleLabel, MaxLines = 3, LineBreakMode = LineBreakMode.TailTruncation, VerticalOptions = LayoutOptions.End, Margin = 8 };
			_timeLabel = new Label { Style = Styles.LightListTypeLabel, VerticalOptions = LayoutOptions.End, Margin = new Thickness(8, 0, 8, 4), HeightRequest = _clockHeight };

			Padding = new Thickness(4);
			// With no rows or columns defined, all children share one cell and draw in list order,
			// so the image is at the bottom and the labels are on top.
			Content = new Grid
			{
				Children =
				{
					_image,
					_graduatedFillView,
					_backgroundColorShade,
					_icon,
					_fileDownloadIcon,
					_titleLabel,
					_timeLabel
				}
			};
			GestureRecognizers.Add(new TapGestureRecognizer
			{
				Command = new Xamarin.Forms.Command(() =>
				{
					// Comparing to true also covers a null view model or command, which gives null
					// and skips the call.
					if (ViewModel?.HandleTappedCommand?.CanExecute(ViewModel) == true)
						ViewModel.HandleTappedCommand.Execute(ViewModel);
				})
			});
		}

		protected override void OnBindingContextChanged()
		{
			base.OnBindingContextChanged();
			if (Device.RuntimePlatform == Device.Android)
				return;
			if (ViewModel == null)
				return;

			var hasFeaturedImage = !string.IsNullOrEmpty(ViewModel?.FeaturedImage?.Url);
			// Whether a URL exists is fixed now, but the URL itself is read from the view model
			// each time the function runs; an empty URL gives a null source.
			_image.FuncSource = () => !hasFeaturedImage ? null : new ImageUrl(ViewModel?.FeaturedImage?.Url).ToString();

			var icon = (string)_iconNameConverter.Convert(ViewModel.ItemContentType, null, null, null);
			if (ViewModel.AcknowledgementsEnable)
			{
				var acknowledgementIcon = (string)_acknowledgementIconNameConverter.Convert(ViewModel.AcknowledgementsType, null, null, null);
				// The acknowledgement icon replaces the type icon only when its converter returns
				// a non-empty name.
				icon = string.IsNullOrEmpty(acknowledgementIcon) ? icon : acknowledgementIcon;
			}
			_icon.Source = ImageSource.FromFile(icon);
			// These two blocks only hide views; nothing here makes them visible again on a later
			// context.
			if (!ViewModel.DisplayIcons && _icon.IsVisible)
			{
				_icon.IsVisible = false;
			}
			if (!ViewModel.DisplayGradients && _graduatedFillView.IsVisible)
			{
				_graduatedFillView.IsVisible = false;
			}

			if (ViewModel.ShouldDisplayDate)
			{
				_timeLabel.IsVisible = true;
				_titleLabel.Margin = new Thickness(8, 8, 8, _clockHeight);
				_backgroundColorShade.TranslationY = 0;
			}
			else
			{
				_timeLabel.IsVisible = false;
				// With no date, the 60-high shade moves down by the 20 the date row would take.
				_backgroundColorShade.TranslationY = _clockHeight;
			}

			_fileDownloadIcon.IsVisible = ViewModel.ItemContentType == Portable.Models.ContentType.Document;

			_titleLabel.Text = ViewModel.Title;
			// A null date leaves the label text null.
			_timeLabel.Text = ViewModel.DateDisplayed?.ToFriendlyDate();
		}
	}
}
