/*
 * Holds the state of a search page whose search box and filter button are drawn elsewhere. Query,
 * Placeholder, IsSearchEnabled and the extra button's glyph and enabled flag are bindable
 * properties that the drawing side can read. That side reports back through three calls.
 * OnSearchBarTextChanged writes Query. OnSearchFocusChanged raises SearchFocusChanged, and
 * OnFilterButtonTapped raises FilterButtonTapped, both with this page as sender.
 */
using System;
using Xamarin.Forms;

namespace ZendaLio.Forms.Views
{
    /// <summary>
    /// What the search toolbar calls back on its page.
    /// </summary>
    public interface ITabSearchPage
    {
        void OnFilterButtonTapped();
    }

    /// <summary>
    /// Carries whether the search box gained (true) or lost (false) focus. The setter is public so
    /// the caller fills it in before passing it to OnSearchFocusChanged.
    /// </summary>
    public class FocusChangedEventArgs : EventArgs
    {
        public bool HasFocus { get; set; }
    }

    /// <summary>
    /// A page whose search box and optional filter button sit in the toolbar, which the platform
    /// renderer draws; typing, focus and filter taps come back here.
    /// </summary>
    public class TabSearchPage : ContentPage, ITabSearchPage
    {
        /// <summary>
        /// Query binds two-way by default, so text written by OnSearchBarTextChanged reaches a
        /// bound view model without the binding asking for TwoWay.
        /// </summary>
        public static readonly BindableProperty QueryProperty = BindableProperty.Create(nameof(Query), typeof(string), typeof(TabSearchPage), defaultBindingMode: BindingMode.TwoWay);
        public static readonly BindableProperty PlaceholderProperty = BindableProperty.Create(nameof(Placeholder), typeof(string), typeof(TabSearchPage));
        /// <summary>
        /// Search starts enabled (default true), while IsAdditionalButtonEnabled starts false
        /// because it is given no default.
        /// </summary>
        public static readonly BindableProperty IsSearchEnabledProperty = BindableProperty.Create(nameof(IsSearchEnabled), typeof(bool), typeof(TabSearchPage), true);
        public static readonly BindableProperty AdditionalButtonGlyphProperty = BindableProperty.Create(nameof(AdditionalButtonGlyph), typeof(string), typeof(TabSearchPage));
        public static readonly BindableProperty IsAdditionalButtonEnabledProperty = BindableProperty.Create(nameof(IsAdditionalButtonEnabled), typeof(bool), typeof(TabSearchPage));

        public string Query
        {
            get => (string)GetValue(QueryProperty);
            set => SetValue(QueryProperty, value);
        }

        public string Placeholder
        {
            get => (string)GetValue(PlaceholderProperty);
            set => SetValue(PlaceholderProperty, value);
        }

        public bool IsSearchEnabled
        {
            get => (bool)GetValue(IsSearchEnabledProperty);
            set => SetValue(IsSearchEnabledProperty, value);
        }

        public string AdditionalButtonGlyph
        {
            get => (string)GetValue(AdditionalButtonGlyphProperty);
            set => SetValue(AdditionalButtonGlyphProperty, value);
        }

        public bool IsAdditionalButtonEnabled
        {
            get => (bool)GetValue(IsAdditionalButtonEnabledProperty);
            set => SetValue(IsAdditionalButtonEnabledProperty, value);
        }

        public event EventHandler<double> ScrollChanged;
        public event EventHandler CloseKeyboardRequested;
        public event EventHandler SearchFocusRequested;
        public event EventHandler<FocusChangedEventArgs> SearchFocusChanged;
        public event EventHandler FilterButtonTapped;

        /// <summary>
        /// Writing through the Query setter, rather than raising an event, lets the typed text
        /// reach bindings the same way any other set does.
        /// </summary>
        public void OnSearchBarTextChanged(string text) => Query = text;

        /// <summary>
        /// With no subscribers the null-conditional call does nothing, so the caller needs no
        /// check.
        /// </summary>
        public void OnSearchFocusChanged(FocusChangedEventArgs e) => SearchFocusChanged?.Invoke(this, e);

        public void OnFilterButtonTapped() => FilterButtonTapped?.Invoke(this, EventArgs.Empty);
    }
}
