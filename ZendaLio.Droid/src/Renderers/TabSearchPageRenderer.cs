/*
 * Puts a search field and an optional filter button into the current activity's toolbar while a
 * TabSearchPage is the current page of its NavigationPage. Search text, focus changes and filter
 * taps are passed back to that page. OnElementChanged hooks the page's events and a
 * keyboard-height stream, inflates the search menu through AddSearchToToolbar, and starts the icon
 * loads as fire-and-forget tasks. When a pop leaves a search page on top, the toolbar is rebuilt.
 * Scrolls, close requests, a zero keyboard height and menu presentation changes all lead to
 * ClearKeyboard. CleanUpElement, run for an old element and on Dispose, removes the handlers, both
 * menu items and the subscriptions.
 */
using System;
using System.ComponentModel;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using Platform.Library.Droid.Extensions;
using Platform.Library.Droid.Services;
using ZendaLio.Droid.Renderers;
using ZendaLio.Forms;
using ZendaLio.Forms.Extensions;
using ZendaLio.Forms.Resources;
using ZendaLio.Forms.Resources.Fonts;
using ZendaLio.Forms.Views;
using ZendaLio.Forms.Views.General;
using ZendaLio.Portable;
using ZendaLio.Portable.Extensions;
using ZendaLio.Portable.Services;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using FontImageSource = Xamarin.Forms.FontImageSource;
using NavigationPage = Xamarin.Forms.NavigationPage;
using Switch = Xamarin.Forms.Switch;
using Toolbar = AndroidX.AppCompat.Widget.Toolbar;
using Container = ZendaLio.Portable.Container;
using ImageButton = Android.Widget.ImageButton;
using SearchView = AndroidX.AppCompat.Widget.SearchView;

[assembly: ExportRenderer(typeof(TabSearchPage), typeof(TabSearchPageRenderer))]
namespace ZendaLio.Droid.Renderers;

public sealed class TabSearchPageRenderer : PageRenderer
{
    /// <summary>
    /// Typeface for the search text. It is created on first use and then shared by every renderer
    /// instance.
    /// </summary>
    private static readonly Lazy<Typeface> latoRegular = new(() => FontHelpers.Lato.FontNameToTypeface());
    /// <summary>
    /// Resolved from the container once per type. It is used only to reach the current activity
    /// when looking up the toolbar.
    /// </summary>
    private static IPlatformService _platformService = Container.Instance.Retrieve<IPlatformService>();
    private IKeyboardInteractionService _keyboardInteractionService;
    /// <summary>
    /// Holds the keyboard-height subscription made in OnElementChanged so that CleanUpElement can
    /// dispose it.
    /// </summary>
    private IDisposable? _keyboardHeightSubscription;
    /// <summary>
    /// Search action view taken from the inflated search menu. It is null until AddSearchToToolbar
    /// finds it, and null again after CleanUpElement.
    /// </summary>
    private SearchView? _searchView;

    /// <summary>
    /// Looks up the toolbar from the current activity on every call instead of storing it, so
    /// callers must handle null when no view has that id.
    /// </summary>
    private Toolbar? GetToolbar()
    {
        return _platformService.GetCurrentActivity().FindViewById<Toolbar>(Resource.Id.toolbar);
    }

    public TabSearchPageRenderer(Android.Content.Context context) : base(context)
    {
        _keyboardInteractionService = Container.Instance.Retrieve<IKeyboardInteractionService>();
    }

    protected override void OnElementChanged(ElementChangedEventArgs<Page> e)
    {
        base.OnElementChanged(e);

        // The old page is detached first. CleanUpElement drops the toolbar items, the search view
        // hooks and the subscriptions, and then the page's own events are unhooked.
        if (e.OldElement is not null)
        {
            if (e.OldElement is TabSearchPage oldPage)
            {
                CleanUpElement(oldPage);

                oldPage.ScrollChanged -= HandleScrollChange;
                oldPage.CloseKeyboardRequested -= HandleCloseKeyboardRequest;
                oldPage.SearchFocusRequested -= HandleSearchFocusRequested;
                oldPage.PropertyChanged -= TabSearchPagePropertyChanged;
            }
        }

        if (e.NewElement is ITabSearchPage)
        {
            // Setup runs only when this page is the direct child and current page of a
            // NavigationPage. Otherwise nothing is added to the toolbar and no events are hooked.
            if (e.NewElement is Page { Parent: NavigationPage navigationPage })
            {
                if (navigationPage.CurrentPage is TabSearchPage page)
                {
                    AddSearchToToolbar(page);

                    // if we have a valid button glyph for our filter button show it
                    if (!string.IsNullOrEmpty(page.AdditionalButtonGlyph) &&
                        page.IsAdditionalButtonEnabled)
                    {
                        // Requires a non-empty glyph and an enabled button. Fire-and-forget lets
                        // the bitmap load finish later without holding up element setup.
                        AddFilterButtonToToolbarAsync().FireAndForgetSafeAsync();
                    }

                    // After base.OnElementChanged, Element is already the new page. A null element
                    // or one that is not a search page counts as disabled.
                    SetSearchEnabledState(((Element as TabSearchPage)?.IsSearchEnabled) ?? false).FireAndForgetSafeAsync();

                    page.ScrollChanged += HandleScrollChange;
                    page.CloseKeyboardRequested += HandleCloseKeyboardRequest;
                    page.SearchFocusRequested += HandleSearchFocusRequested;
                    page.PropertyChanged += TabSearchPagePropertyChanged;

                    // The service is subscribed before its height stream is observed.
                    // CleanUpElement undoes both.
                    _keyboardInteractionService.Subscribe();
                    _keyboardHeightSubscription = _keyboardInteractionService.KeyboardHeightChanged.Subscribe(OnNextKeyboardHeight);
                }
            }
        }
    }

    /// <summary>
    /// A height of exactly zero is taken to mean the keyboard has closed, so the search view's
    /// focus is cleared to match. Any other height is ignored.
    /// </summary>
    private void OnNextKeyboardHeight(float keyboardHeight)
    {
        if (keyboardHeight == 0)
        {
            ClearKeyboard();
        }
    }

    private void TabSearchPagePropertyChanged(object? sender, PropertyChangedEventArgs e)
    {
        if (Element is TabSearchPage page)
        {
            // A glyph change reloads the filter icon only while the button is enabled. An
            // IsSearchEnabled change re-applies the search item's enabled state and icon.
            if (e.PropertyName.Equals(nameof(page.AdditionalButtonGlyph)) 
                && page.IsAdditionalButtonEnabled)
            {
                AddFilterButtonToToolbarAsync().FireAndForgetSafeAsync();
            }
            else if (e.PropertyName == nameof(TabSearchPage.IsSearchEnabled))
            {
                // The property pattern unwraps the nullable bool, so nothing runs if Element is no
                // longer a TabSearchPage.
                if (((Element as TabSearchPage)?.IsSearchEnabled) is { } isSearchEnabled)
                {
                    SetSearchEnabledState(isSearchEnabled).FireAndForgetSafeAsync();
                }
            }
        }
    }

    protected override void OnAttachedToWindow()
    {
        base.OnAttachedToWindow();

        if (Element is ITabSearchPage)
        {
            // Hooks pops on the parent NavigationPage so that returning to a search page rebuilds
            // its toolbar. CleanUpElement unhooks these handlers.
            if (Element is { Parent: NavigationPage navigationPage })
            {
                navigationPage.Popped += HandleNavigationPagePopped;
                navigationPage.PoppedToRoot += HandleNavigationPagePopped;
            }
        }
    }

    protected override void Dispose(bool disposing)
    {
        // Cleanup runs before the base dispose, while Element and the toolbar can still be
        // reached.
        CleanUpElement(Element);

        base.Dispose(disposing);
    }

    private async Task AddFilterButtonToToolbarAsync()
    {
        var toolBar = GetToolbar();
        if (toolBar is not null)
        {
            // The filter item comes from the search menu that AddSearchToToolbar inflates. When
            // the item is absent, this method does nothing.
            var filterToolbarItem = toolBar.Menu?.FindItem(Resource.Id.toolbar_filter);

            if (filterToolbarItem is not null)
            {
                if (Element is TabSearchPage page)
                {
                    var glyph = page.AdditionalButtonGlyph;

                    var fontImageSource = new FontImageSource()
                    {
                        FontFamily = Styles.ThriveIconFontFamily,
                        Glyph = glyph,
                        Color = Styles.BarTextColor,
                        Size = Styles.ToolbarFilterItemSize,
                    };

                    // The glyph is rendered to a bitmap asynchronously, then wrapped in a
                    // BitmapDrawable that the menu item can use as its icon.
                    var iconBitmap = await new FontImageSourceHandler().LoadImageAsync(fontImageSource, Context);
                    var iconDrawable = new BitmapDrawable(Context.Resources, iconBitmap);

                    filterToolbarItem.SetIcon(iconDrawable);

                    // Removing the handler before adding it keeps a single click handler, even
                    // when this method runs again for glyph changes or pops.
                    toolBar.MenuItemClick -= ToolBarMenuItemClick;
                    toolBar.MenuItemClick += ToolBarMenuItemClick;
                }
            }
        }
    }

    /// <summary>
    /// Uses the same glyph as SetSearchEnabledState, but at the small icon size. Both loads are
    /// asynchronous, so whichever finishes last decides the icon that is shown.
    /// </summary>
    private async Task UpdateToolbarSearchIconAsync()
    {
        var toolBar = GetToolbar();
        if (toolBar is not null)
        {
            var searchToolbarItem = toolBar?.Menu?.FindItem(Resource.Id.toolbar_search);

            if (searchToolbarItem is not null)
            {
                var fontImageSource = new FontImageSource()
                {
                    FontFamily = Styles.ThriveIconFontFamily, 
                    Glyph = "\uE829", 
                    Color = Styles.BarTextColor,
                    Size = Styles.SmallIconSize,
                };

                var iconBitmap = await new FontImageSourceHandler().LoadImageAsync(fontImageSource, Context);
                var iconDrawable = new BitmapDrawable(Context.Resources, iconBitmap);

                searchToolbarItem.SetIcon(iconDrawable);
            }
        }
    }

    private void HandleNavigationPagePopped(object? sender, NavigationEventArgs e)
    {
        // Acts only when the page now on top of the stack is a TabSearchPage. It rebuilds that
        // page's search item and, if the button is enabled, its filter icon.
        if(sender is NavigationPage page)
        {
            if(page.CurrentPage is TabSearchPage searchPage)
            {
                AddSearchToToolbar(searchPage);

                if(searchPage.IsAdditionalButtonEnabled)
                {
                    AddFilterButtonToToolbarAsync().FireAndForgetSafeAsync();
                }
            }
        }
    }

    /// <summary>
    /// Turns the Android focus event into the page's own FocusChangedEventArgs.
    /// </summary>
    private void HandleFocusChange(object? sender, FocusChangeEventArgs e)
    {
        (Element as TabSearchPage)?.OnSearchFocusChanged(new FocusChangedEventArgs
        {
            HasFocus = e.HasFocus,
        });
    }

    private void HandleQueryTextChange(object? sender, SearchView.QueryTextChangeEventArgs? e)
    {
        (Element as TabSearchPage)?.OnSearchBarTextChanged(e.NewText);
    }

    /// <summary>
    /// Any scroll of the page clears the search field's focus. The scroll value itself is ignored.
    /// </summary>
    private void HandleScrollChange(object? sender, double args)
    {
        ClearKeyboard();
    }

    private void HandleCloseKeyboardRequest(object? sender, EventArgs e)
    {
        ClearKeyboard();
    }

    private void HandleSearchFocusRequested(object? sender, EventArgs e)
    {
        FocusSearch();
    }

    private void AddSearchToToolbar(TabSearchPage searchPage)
    {
        var toolBar = GetToolbar();

        if (toolBar is not null)
        {
            // The menu is inflated only when no SearchView action view is present yet. When the
            // lookup chain yields null, the comparison is true and the menu is inflated.
            if (toolBar.Menu?.FindItem(Resource.Id.toolbar_search)?.ActionView?.JavaCast<SearchView>().GetType() != typeof(SearchView))
            {
                toolBar.Title = searchPage.Title;
                toolBar.InflateMenu(Resource.Menu.search_menu);
                // Recolours the toolbar's icon buttons every time the toolbar's layout changes.
                toolBar.LayoutChange += ToolBarLayoutChange;

                if (toolBar.Menu?.FindItem(Resource.Id.toolbar_search)?.ActionView?.JavaCast<SearchView>() is { } searchResult)
                {
                    _searchView = searchResult;

                    // A stored query is restored by expanding the item and setting the text. The
                    // true argument to SetQuery also submits it.
                    if (!string.IsNullOrWhiteSpace(searchPage.Query))
                    {
                        // if the view has not changed, there is no need to expand the action view
                        if (_searchView.Query != searchPage.Query)
                        {
                            toolBar.Menu?.FindItem(Resource.Id.toolbar_search)?.ExpandActionView();
                            _searchView.SetQuery(searchPage.Query, true);
                        }
                    }
                    
                    _searchView.QueryTextChange += HandleQueryTextChange;
                    _searchView.QueryHint = searchPage.Placeholder;
                    // Makes the keyboard show a search action, and gives the text field the filter
                    // input variation.
                    _searchView.ImeOptions = (int)global::Android.Views.InputMethods.ImeAction.Search;
                    _searchView.InputType = (int)global::Android.Text.InputTypes.TextVariationFilter;

                    // Removing the width cap lets the expanded field take all the free toolbar
                    // width.
                    _searchView.MaxWidth = int.MaxValue;
                    (_searchView.FindViewById(Resource.Id.search_src_text) as TextView).Typeface = latoRegular.Value;

                    // Focus changes reach the page through the listener class below, which
                    // forwards only real changes of state.
                    _searchView.SetOnQueryTextFocusChangeListener(new FocusChangeListener((hasFocus) =>
                    {
                        HandleFocusChange(this, new FocusChangeEventArgs(hasFocus));
                    }));

                    UpdateToolbarSearchIconAsync().FireAndForgetSafeAsync();

                    // Hides the filter item unless the page enables the additional button.
                    if (searchPage?.IsAdditionalButtonEnabled != true)
                    {
                        toolBar.Menu?.FindItem(Resource.Id.toolbar_filter).SetVisible(false);
                    }

                    // Clears left margins, backgrounds and padding across the search view's whole
                    // child tree.
                    TrimChildMargins(_searchView);

                    searchPage.ScrollChanged += HandleScrollChange;
                    // The keyboard resize effect is resolved by its registered name and attached
                    // to the page.
                    searchPage.Effects.Add(Effect.Resolve("ZendaLio.KeyboardResizeEffect"));

                    // Opening or closing the app's menu page clears search focus. CleanUpElement
                    // unsubscribes this.
                    MessagingCenter.Subscribe<AppMasterPage>(this, MessagingCenterService.IsMenuPresentedChangedMessage, IsMenuPresentedChanged);
                }
            }
        }
    }

    /// <summary>
    /// Sets the search item's enabled state and always resets its icon at the toolbar item size,
    /// whether the item is enabled or not.
    /// </summary>
    private async Task SetSearchEnabledState(bool enabled)
    {
        var toolBar = GetToolbar();
        if (toolBar is not null)
        {
            toolBar.Menu?.FindItem(Resource.Id.toolbar_search)?.SetEnabled(enabled);

            var fontImageSource = new FontImageSource()
            {
                FontFamily = Styles.ThriveIconFontFamily,
                Glyph = "\uE829",
                Color = Styles.BarTextColor,
                Size = Styles.ToolbarItemSize,
            };

            var iconBitmap = await new FontImageSourceHandler().LoadImageAsync(fontImageSource, Context);
            var iconDrawable = new BitmapDrawable(Context.Resources, iconBitmap);

            toolBar.Menu?.FindItem(Resource.Id.toolbar_search)?.SetIcon(iconDrawable);
        }
    }

    private void ToolBarMenuItemClick(object? sender, Toolbar.MenuItemClickEventArgs e)
    {
        // Only the filter item is handled here. Clicks on other items are ignored.
        if(e.Item.ItemId == Resource.Id.toolbar_filter)
        {
            if (Element is ITabSearchPage searchPage)
            {
                searchPage.OnFilterButtonTapped();
            }
        }
    }

    private void ToolBarLayoutChange(object? sender, LayoutChangeEventArgs e)
    {
        // Uses black icons on a light bar background and white icons on a dark one.
        var color = Styles.BarBackgroundColor.IsLight()
            ? global::Android.Graphics.Color.Black
            : global::Android.Graphics.Color.White;

        var toolbar = GetToolbar();
        if (toolbar is not null)
        {
            SetIconColor(toolbar, color);
        }
    }

    private void SetIconColor(ViewGroup viewGroup, global::Android.Graphics.Color colorFilter)
    {
        // Walks the view tree depth-first and tints every ImageButton's drawable with SrcAtop. The
        // chosen colour covers the icon's own colours while keeping its shape.
        for (int i = 0; i < viewGroup.ChildCount; i++)
        {
            var child = viewGroup.GetChildAt(i);
            if (child is ImageButton button)
            {
                var d = button.Drawable;
                d.SetColorFilter(new PorterDuffColorFilter(colorFilter, PorterDuff.Mode.SrcAtop));
                button.SetImageDrawable(d);
            }
            if (child is ViewGroup group)
            {
                SetIconColor(group, colorFilter);
            }
        }
    }
    private void TrimChildMargins(ViewGroup vg)
    {
        // The child count is read once. Each child's subtree is handled by recursion before that
        // child itself is reset.
        for (int i = 0, count = vg.ChildCount; i < count; i++)
        {
            var child = vg.GetChildAt(i);

            if (child is ViewGroup)
            {
                TrimChildMargins((ViewGroup)child);
            }

            var lp = child.LayoutParameters;

            // Only the left margin is zeroed, and only for children whose params carry margins.
            // Background and padding are cleared on every child.
            if (lp is ViewGroup.MarginLayoutParams)
            {
                ((ViewGroup.MarginLayoutParams)lp).LeftMargin = 0;
            }

            child.SetBackground(null);
            child.SetPadding(0, 0, 0, 0);
        }
    }

    private void IsMenuPresentedChanged(AppMasterPage appMasterPage)
    {
        ClearKeyboard();
    }

    /// <summary>
    /// The keyboard is closed by clearing the search view's focus. If the toolbar, item or view is
    /// missing, this does nothing.
    /// </summary>
    private void ClearKeyboard()
    {
        GetToolbar()?.Menu?.FindItem(Resource.Id.toolbar_search)?.ActionView?.JavaCast<SearchView>()?.ClearFocus();
    }

    private void FocusSearch()
    {
        // Only expands the search item. No focus or keyboard call is made here.
        GetToolbar()?.Menu?.FindItem(Resource.Id.toolbar_search)?.ExpandActionView();
    }

    /// <summary>
    /// Undoes what setup attached. The scroll handler is removed only when element is a
    /// TabSearchPage; a null element is skipped.
    /// </summary>
    private void CleanUpElement(Page element)
    {
        var toolBar = GetToolbar();
        if (toolBar is not null)
        {
            toolBar.LayoutChange -= ToolBarLayoutChange;
        }

        if (element is TabSearchPage tabSearchPage)
        {
            tabSearchPage.ScrollChanged -= HandleScrollChange;
        }
        // The pop handlers are removed from the parent of the current Element, not from the
        // element passed in.
        if (Element is ITabSearchPage)
        {
            if (Element is { Parent: NavigationPage navigationPage })
            {
                navigationPage.Popped -= HandleNavigationPagePopped;
                navigationPage.PoppedToRoot -= HandleNavigationPagePopped;
            }
        }

        if(_searchView is not null)
        {
            _searchView.QueryTextChange -= HandleQueryTextChange;
            _searchView.SetOnQueryTextFocusChangeListener(null);
        }

        // The field is cleared in every case, so a later AddSearchToToolbar starts from nothing.
        _searchView = null;

        if (toolBar is not null)
        {
            // With both items removed, the next AddSearchToToolbar finds no SearchView and
            // inflates the menu again.
            toolBar.Menu?.RemoveItem(Resource.Id.toolbar_search);
            toolBar.Menu?.RemoveItem(Resource.Id.toolbar_filter);
        }
        // Released on every cleanup, whether or not setup ever subscribed.
        _keyboardInteractionService.Unsubscribe();
        _keyboardHeightSubscription?.Dispose();

        MessagingCenter.Unsubscribe<AppMasterPage>(this, MessagingCenterService.IsMenuPresentedChangedMessage);
    }

    /// <summary>
    /// Java listener that passes focus changes on to a delegate and drops repeats of the same
    /// state.
    /// </summary>
    private class FocusChangeListener : Java.Lang.Object, global::Android.Views.View.IOnFocusChangeListener
    {
        private Action<bool> _onFocusChanged;
        /// <summary>
        /// Null until the first callback, so the first focus event is always forwarded.
        /// </summary>
        private bool? _hasFocus;

        public FocusChangeListener(Action<bool> onFocusChanged)
        {
            this._onFocusChanged = onFocusChanged;
        }

        public void OnFocusChange(global::Android.Views.View? v, bool hasFocus)
        {
            // For example, calls with true, true, then false forward true and then false. The
            // second true is dropped.
            if (_hasFocus != hasFocus)
            {
                _hasFocus = hasFocus;
                _onFocusChanged(hasFocus);
            }
        }
    }
}
