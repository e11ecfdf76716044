/*
 * Adjusts the current activity's appearance to colours and an icon choice from shared code. A hex
 * title bar colour sets the bar, picks black or white toolbar controls by its lightness and tints
 * the toolbar's buttons and text; the background colour goes onto the decor view, all posted to
 * the main thread. The launcher icon is switched by enabling one activity alias per AppIconSet
 * value and disabling the rest; SetAppIcon stores the chosen set in Forms properties, and
 * SetAppIconAndDisableOtherIcons later reads, applies and clears it.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using System.Linq;
using System.Collections.Generic;
using ZendaLio.Portable.Services;
using ZendaLio.Forms.Services;
using ZendaLio.Forms.Extensions;
using ZendaLio.Portable.Cache;
using ZendaLio.Portable.Models;
using AndroidX.AppCompat.Widget;
using Android.Views;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Widget;
using Android.Content.PM;
using System.Threading.Tasks;
using Color = Xamarin.Forms.Color;

namespace Platform.Library.Droid.Services
{
    public sealed class DeviceThemeService : DeviceThemeServiceBase, IDeviceThemeService
    {
        private const string IconSetKey = "iconSet";

        private readonly IPlatformService _platformService;
        private readonly ICacheContext _cacheContext;

        public DeviceThemeService(IPlatformService platformService,
            ICacheContext cacheContext)
        {
            _platformService = platformService;
            _cacheContext = cacheContext;
        }

        private void SetBackgroundColor(Color backgroundColor)
        {
            var activity = _platformService.GetCurrentActivity();
            activity.Window.DecorView.SetBackgroundColor(backgroundColor.ToAndroid());
        }

        private void SetThemeForTitleBarColor(Color titleBarColor)
        {
            // Dark controls are chosen only for a visible light colour; a fully transparent colour
            // gets white controls whatever its RGB values.
            bool useDarkIconTheme = titleBarColor.A > 0 && titleBarColor.IsLight();
            SetTheme(useDarkIconTheme);
        }

        /// <summary>
        /// Nothing happens when the current activity has no view with the toolbar id.
        /// </summary>
        public void SetTheme(bool useDarkIconTheme)
        {
            var currentActivity = _platformService.GetCurrentActivity();
            var appToolbar = currentActivity.FindViewById<AndroidX.AppCompat.Widget.Toolbar>(Resource.Id.toolbar);
            if (appToolbar != null)
            {
                if (useDarkIconTheme)
                {
                    appToolbar.Context.SetTheme(Resource.Style.BlackToolbarControls);
                    SetChildColors(appToolbar, Android.Graphics.Color.Black);
                }
                else
                {
                    appToolbar.Context.SetTheme(Resource.Style.WhiteToolbarControls);
                    SetChildColors(appToolbar, Android.Graphics.Color.White);
                }
            }
        }

        /// <summary>
        /// Depth-first walk: image buttons get their drawable tinted, text views their text colour,
        /// other view groups are searched recursively, and any other view is left alone.
        /// </summary>
        private void SetChildColors(ViewGroup viewGroup, Android.Graphics.Color colorFilter)
        {
            for (var i = 0; i < viewGroup.ChildCount; i++)
            {
                var child = viewGroup.GetChildAt(i);
                if (child is Android.Widget.ImageButton)
                {
                    var imageButton = (Android.Widget.ImageButton)child;
                    var drawable = imageButton.Drawable;
                    // SrcAtop keeps the drawable's own alpha and replaces its colour, so icon
                    // shapes stay intact in solid black or white.
                    drawable.SetColorFilter(new PorterDuffColorFilter(colorFilter, PorterDuff.Mode.SrcAtop));
                    imageButton.SetImageDrawable(drawable);
                }
                else if (child is TextView)
                {
                    var textView = (TextView)child;
                    textView.SetTextColor(colorFilter);
                }
                else if (child is ViewGroup)
                {
                    SetChildColors((ViewGroup)child, colorFilter);
                }
            }
        }

        public void SetTitleBarColorAndAppTheme(string titleBarColorString, string backgroundColorString)
        {
            // When the base-class check returns false, neither colour is parsed or applied.
            if (!ShouldUpdateTitleBarColorOrBackgroundColor(titleBarColorString, backgroundColorString))
            {
                return;
            }

            var titleBarColor = Color.FromHex(titleBarColorString);
            var backgroundColor = Color.FromHex(backgroundColorString);

            // Parsing happens on the calling thread, but view changes are posted to the main
            // thread; the title bar colour is set before the theme that depends on it.
            Device.BeginInvokeOnMainThread(() =>
            {
                SetTitleBarColor(titleBarColor);
                SetThemeForTitleBarColor(titleBarColor);
                SetBackgroundColor(backgroundColor);
            });
        }

        public void SetAppIcon(AppIconSet appIcon)
        {
            // Removing first lets Add succeed when a set is already stored, since dictionary Add
            // throws for an existing key.
            Application.Current.Properties.Remove(IconSetKey);
            Application.Current.Properties.Add(IconSetKey, appIcon);
        }

        public void SetAppIconAndDisableOtherIcons()
        {
            // The in-memory flag SkipSettingAppIcon, read as false when absent, turns the whole
            // method into a no-op.
            if (_cacheContext.InMemoryCache.Get("SkipSettingAppIcon", false))
            {
                return;
            }

            AppIconSet appIcon = GetCurrentIconSetSync();
            Android.Content.Context context = _platformService.GetApplicationContext();
            IEnumerable<ComponentName> activityAliasesToDisable = GetActivityAliasesToDisable(context, appIcon);
            string iconAliasName = GetActivityAliasNameForIconSet(appIcon);
            ComponentName componentName = new ComponentName(context, iconAliasName);
            // The chosen alias is enabled before the others are disabled, so every alias is never
            // off at once; DontKillApp keeps the running process alive through each change.
            context.PackageManager.SetComponentEnabledSetting(componentName, ComponentEnabledState.Enabled, ComponentEnableOption.DontKillApp);

            foreach (var name in activityAliasesToDisable)
            {
                context.PackageManager.SetComponentEnabledSetting(name, ComponentEnabledState.Disabled, ComponentEnableOption.DontKillApp);
            }

            // Clearing the stored set makes later reads use the package manager state this call
            // just wrote.
            Application.Current.Properties.Remove(IconSetKey);
        }

        private IEnumerable<ComponentName> GetActivityAliasesToDisable(Android.Content.Context context, AppIconSet newIconSet)
        {
            // Every AppIconSet value except the new one, None included, maps to an alias; the
            // query is lazy and runs when the caller enumerates it.
            return new List<AppIconSet>((AppIconSet[])Enum.GetValues(typeof(AppIconSet)))
                .Where((iconSet) => iconSet != newIconSet)
                .Select((iconSet) => new ComponentName(context, GetActivityAliasNameForIconSet(iconSet)));
        }

        private string GetActivityAliasNameForIconSetName(string iconSetName)
        {
            // E.g. AppIconSet.None becomes "tab.MainActivityAlias.None", used as a class name
            // inside the context's package.
            return $"tab.MainActivityAlias.{iconSetName}";
        }

        private string GetActivityAliasNameForIconSet(AppIconSet iconSet)
        {
            return GetActivityAliasNameForIconSetName(iconSet.ToString());
        }

        private AppIconSet GetCurrentIconSetSync()
        {
            // if it's in forms properties, it must have been a user action
            if (Application.Current.Properties.TryGetValue(IconSetKey, out var value) &&
                Enum.IsDefined(typeof(AppIconSet), value))
            {
                // A stored value wins only when it is a defined AppIconSet member; otherwise the
                // aliases' enabled states are inspected.
                return (AppIconSet)value;
            }

            var context = _platformService.GetApplicationContext();
            var enabledIconSets = new List<AppIconSet>();
            foreach (var iconSet in new List<AppIconSet>((AppIconSet[])Enum.GetValues(typeof(AppIconSet))))
            {
                var activityAlias = new ComponentName(context, GetActivityAliasNameForIconSet(iconSet));

                // Only aliases explicitly set to Enabled count; one never changed through
                // SetComponentEnabledSetting reports Default and is skipped.
                if (context.PackageManager.GetComponentEnabledSetting(activityAlias) == ComponentEnabledState.Enabled)
                {
                    enabledIconSets.Add(iconSet);
                }
            }

            // With several aliases enabled, the last in enum declaration order wins; with none,
            // AppIconSet.None.
            return enabledIconSets.Count > 0 ? enabledIconSets.LastOrDefault() : AppIconSet.None;
        }

        public Task<AppIconSet> GetCurrentIconSet()
        {
            // The lookup runs synchronously and its result is wrapped in an already completed
            // task.
            return Task.FromResult(GetCurrentIconSetSync());
        }
    }
}
