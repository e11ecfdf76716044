/*
 * Applies app-chosen colours to the Android window chrome and switches the launcher icon between
 * activity aliases. SetTitleBarColorAndAppTheme parses two hex colours and then, on the main
 * thread, colours the title bar, picks light or dark toolbar icons from that colour and paints the
 * window background. Changing the icon takes two calls in order. SetAppIcon stores the wanted set
 * in the Forms application properties, and SetAppIconAndDisableOtherIcons later consumes it,
 * enabling that set's alias and disabling the alias of every other set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using AndroidX.Core.Content;
using ZendaLio.Forms.Extensions;
using ZendaLio.Forms.Services;
using ZendaLio.Portable.Models;
using ZendaLio.Portable.Services;
using Color = Android.Graphics.Color;
using Toolbar = AndroidX.AppCompat.Widget.Toolbar;
using Plugin.CurrentActivity;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace ZendaLio.Droid.Services
{
    public class DeviceThemeService : DeviceThemeServiceBase, IDeviceThemeService
    {
        private void SetBackgroundColor(Xamarin.Forms.Color backgroundColor)
        {
            var currentActivity = CrossCurrentActivity.Current.Activity;
            currentActivity.Window.DecorView.SetBackgroundColor(backgroundColor.ToAndroid());
        }

        private void SetThemeForTitleBarColor(Xamarin.Forms.Color titleBarColor)
        {
            // Dark icons are used only for a visible, light colour; a fully transparent title bar
            // always gets the white icons.
            var useDarkIconTheme = titleBarColor.A > 0 && titleBarColor.IsLight();
            SetTheme(useDarkIconTheme);
        }
        public void SetTheme(bool useDarkIconTheme)
        {
            // Does nothing when the current activity has no toolbar view.
            var toolbar = CrossCurrentActivity.Current.Activity.FindViewById<Toolbar>(Resource.Id.toolbar);
            if (toolbar != null)
            {
                // The toolbar context's theme is switched, and its existing children are also
                // tinted directly: black on light bars, white on dark ones.
                if (useDarkIconTheme)
                {
                    toolbar.Context.SetTheme(Resource.Style.W_Theme_NavigationBar_Light);
                    SetChildColors(toolbar, Color.Black);
                }
                else
                {
                    toolbar.Context.SetTheme(Resource.Style.W_Theme_NavigationBar);
                    SetChildColors(toolbar, Color.White);
                }
            }
        }

        private void SetChildColors(ViewGroup viewGroup, Color colorFilter)
        {
            // Walks the view tree depth-first. Image buttons get their drawable tinted with a
            // SrcAtop filter, text views take the colour as their text colour, and nested view
            // groups are visited recursively.
            for (int i = 0; i < viewGroup.ChildCount; i++)
            {
                var child = viewGroup.GetChildAt(i);
                if (child is ImageButton imageButton)
                {
                    var drawable = imageButton.Drawable;
                    drawable.SetColorFilter(new PorterDuffColorFilter(colorFilter, PorterDuff.Mode.SrcAtop));
                    imageButton.SetImageDrawable(drawable);
                }
                
                if (child is TextView textView)
                {
                    textView.SetTextColor(colorFilter);
                }
                
                if (child is ViewGroup childViewGroup)
                {
                    SetChildColors(childViewGroup, colorFilter);
                }
            }
        }

        public void SetTitleBarColorAndAppTheme(string titleBarColorString, string backgroundColorString)
        {
            // Stops early when the base-class check reports that no update is needed.
            if (!ShouldUpdateTitleBarColorOrBackgroundColor(titleBarColorString, backgroundColorString))
            {
                return;
            }
            
            var titleBarColor = Xamarin.Forms.Color.FromHex(titleBarColorString);
            var backgroundColor = Xamarin.Forms.Color.FromHex(backgroundColorString);

            // View changes are made on the UI thread, while the hex strings are parsed beforehand
            // on the calling thread.
            Device.BeginInvokeOnMainThread(() =>
            {
                SetTitleBarColor(titleBarColor);
                SetThemeForTitleBarColor(titleBarColor);
                SetBackgroundColor(backgroundColor);
            });
        }
        
        public void SetAppIcon(ThriveIconSet newIconSet)
        {
            // Remove comes before Add because Add throws on an existing key; this way a second
            // call simply replaces the pending icon set.
            Xamarin.Forms.Application.Current.Properties.Remove("iconSet");
            Xamarin.Forms.Application.Current.Properties.Add("iconSet", newIconSet);
        }

        public void SetAppIconAndDisableOtherIcons()
        {
            // Runs only when an icon change is pending. The entry is removed, so each SetAppIcon
            // call leads to one switch.
            if (Xamarin.Forms.Application.Current.Properties.TryGetValue("iconSet", out var newIconSetObject))
            {
                Xamarin.Forms.Application.Current.Properties.Remove("iconSet");

                var newIconSet = (ThriveIconSet) newIconSetObject;
                var context = CrossCurrentActivity.Current.Activity.ApplicationContext;
                var activityAliasesToDisable = GetActivityAliasesToDisable(context, newIconSet);
                var componentNameOfActivityForNewIconSet =
                    new ComponentName(context, GetActivityAliasNameForIconSet(newIconSet));
            
                // DontKillApp keeps the process running while the component states change. The new
                // alias is enabled before the others are disabled.
                context.PackageManager.SetComponentEnabledSetting(componentNameOfActivityForNewIconSet,
                    ComponentEnabledState.Enabled, ComponentEnableOption.DontKillApp);
            
                foreach (var componentName in activityAliasesToDisable)
                {
                    context.PackageManager.SetComponentEnabledSetting(componentName,
                        ComponentEnabledState.Disabled, ComponentEnableOption.DontKillApp);
                }
            }
        }

        private IEnumerable<ComponentName> GetActivityAliasesToDisable(Context context, ThriveIconSet newIconSet)
        {
            // Every enum value except the new one. For example, choosing the second of three sets
            // disables the aliases of the first and third.
            return new List<ThriveIconSet>((ThriveIconSet[])Enum.GetValues(typeof(ThriveIconSet)))
                .Where(iconSet => iconSet != newIconSet)
                .Select(iconSet => new ComponentName(context, GetActivityAliasNameForIconSet(iconSet)));
        }
        
        private string GetActivityAliasNameForIconSet(ThriveIconSet iconSet)
        {
            // An alias name is the fixed prefix plus the enum name, so each icon set value needs a
            // declared activity alias with exactly that name.
            return $"tab.MainActivityAlias.{iconSet.ToString()}";
        }
    }
}
