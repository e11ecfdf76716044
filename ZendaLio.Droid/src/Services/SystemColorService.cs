/*
 * Returns theme colours as hex strings. The background and body text colours depend on whether the
 * effective theme is dark, while the link colour is the same in both themes.
 */
using ZendaLio.Forms.Views;
using ZendaLio.Portable.Services;
using Xamarin.Forms;

namespace ZendaLio.Droid.Services
{
	public class SystemColorService : ISystemColorService
	{
		public string GetSystemBackgroundColor()
		{
			return Styles.EffectiveTheme == OSAppTheme.Dark ? "#121212" : Color.White.ToHex();
		}

		public string GetLinkColor()
		{
			return Styles.LinkBlueColor.ToHex();
		}

		public string GetPrimaryBodyColor()
		{
			return Styles.EffectiveTheme != OSAppTheme.Dark
				       ? Styles.PrimaryBodyColorLight.ToHex()
				       : Styles.PrimaryBodyColorDark.ToHex();
		}
	}
}
