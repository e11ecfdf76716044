/*
 * When fired on a page, picks a title-bar color and hands it to the device theme service, together
 * with the page's background color, both as hex strings.
 */
using System.Runtime.CompilerServices;
using ZendaLio.Forms.Views;
using ZendaLio.Portable.Services;
using Xamarin.Forms;

namespace ZendaLio.Forms.Triggers
{
	internal class NavigationBarColorChangeTrigger : TriggerAction<ContentPage>
	{
		IDeviceThemeService _themeService;

		string _defaultTitleBarColorString => Styles.DefaultTitleBarColor.ToHex();

		protected override void Invoke(ContentPage page)
		{
			var pageWithTitleBarColor = page as IHasTitleBarColour;
			// Pages without the interface, or with a null or empty color, get the default style
			// color.
			var titleBarColor = string.IsNullOrEmpty(pageWithTitleBarColor?.TitleBarColor) ? _defaultTitleBarColorString : pageWithTitleBarColor.TitleBarColor;
			_themeService.SetTitleBarColorAndAppTheme(titleBarColor, page.BackgroundColor.ToHex());
		}
	}
}
