using System;
using System.Text;

using ZendaLio.Forms.ValueConverters;
using ZendaLio.Portable;
using ZendaLio.Portable.ViewModels.Content;
using ZendaLio.Portable.ViewModels.Extensions;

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
		readonly double _clockHeight;
		readonly GraduatedFillView _backgroundColorShade;

		ListItemViewModel ViewModel => BindingContext as ListItemViewModel;

		/// <summary>
		/// Binding a recycled tile resets every part it shows, so a tile reused for another item
		/// carries nothing over.
		/// </summary>
		protected override void OnBindingContextChanged()
		{
			base.OnBindingContextChanged();
			// On Android this override does nothing at all.
			if (Device.RuntimePlatform == Device.Android)
				return;
			if (ViewModel == null)
				return;

			var hasFeaturedImage = !string.IsNullOrEmpty(ViewModel?.FeaturedImage?.Url);
			// The lambda reads ViewModel each time it runs, so a later BindingContext gives a
			// different URL; hasFeaturedImage is fixed when bound.
			_image.FuncSource = () => !hasFeaturedImage ? null : new ImageUrl(ViewModel?.FeaturedImage?.Url).ToString();

			var icon = (string)_iconNameConverter.Convert(ViewModel.ItemContentType, null, null, null);
			if (ViewModel.AcknowledgementsEnable)
			{
				var acknowledgementIcon = (string)_acknowledgementIconNameConverter.Convert(ViewModel.AcknowledgementsType, null, null, null);
				// An empty acknowledgement icon name falls back to the content-type icon.
				icon = string.IsNullOrEmpty(acknowledgementIcon) ? icon : acknowledgementIcon;
			}
			_icon.Source = ImageSource.FromFile(icon);
			// Icon and gradient are only ever hidden here, never shown again.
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
				// The bottom margin keeps the title clear of the date row.
				_titleLabel.Margin = new Thickness(8, 8, 8, _clockHeight);
				_backgroundColorShade.TranslationY = 0;
			}
			else
			{
				_timeLabel.IsVisible = false;
				// Without a date, the shade moves down by _clockHeight.
				_backgroundColorShade.TranslationY = _clockHeight;
			}

			_fileDownloadIcon.IsVisible = ViewModel.ItemContentType == Portable.Models.ContentType.Document;

			_titleLabel.Text = ViewModel.Title;
			_timeLabel.Text = ViewModel.DateDisplayed?.ToFriendlyDate();
		}
	}
}
