/*
 * Rounded image for an app icon that adds a string icon source, a selected-border width and a
 * Tapped event; both values live in bindable properties, so they can be bound or styled, and
 * OnTapped is the one place that raises the event.
 */
using System;
using ZendaLio.Forms.Views.Images;
using Xamarin.Forms;

namespace ZendaLio.Forms.Views.Branding
{
    /// <summary>
    /// An app icon, named by its mipmap file name, drawn rounded; a renderer draws it and reports
    /// its taps.
    /// </summary>
    public class AppIconView : FastRoundedImageView
    {
        public static readonly BindableProperty IconSourceProperty = BindableProperty.Create(nameof(IconSource), typeof(string), typeof(AppIconView), null);
        /// <summary>
        /// The default is written 0f so it matches the declared float type that the getter unboxes.
        /// </summary>
        public static readonly BindableProperty SelectedBorderWidthProperty = BindableProperty.Create(nameof(SelectedBorderWidth), typeof(float), typeof(AppIconView), 0f);

        public event EventHandler Tapped;

        public string IconSource
        {
            get => (string)GetValue(IconSourceProperty);
            set => SetValue(IconSourceProperty, value);
        }

        public float SelectedBorderWidth
        {
            get => (float)GetValue(SelectedBorderWidthProperty);
            set => SetValue(SelectedBorderWidthProperty, value);
        }

        /// <summary>
        /// Raises Tapped with empty event args; when no handler is attached, the call does nothing.
        /// </summary>
        public void OnTapped()
        {
            Tapped?.Invoke(this, EventArgs.Empty);
        }
    }
}
