/*
 * Defines the base view for one attached media item inside a selection element. When an
 * IMediaPickerResult is bound, an error result shows the subclass's error icon, and any other
 * result is rendered by the subclass. OptionalCaption is pushed into the caption entry and onto a
 * captioned result. A discard button raises DiscardButtonTapped carrying the bound item.
 */
using System;
using System.IO;
using System.Windows.Input;
using Xamarin.CommunityToolkit.Markup;
using Xamarin.Forms.Shapes;
using Xamarin.Forms;
using Rg.Plugins.Popup.Extensions;
using ZendaLio.Portable.ViewModels.FormElements;
using ZendaLio.Portable.Models;
using Image = Xamarin.Forms.Image;

namespace ZendaLio.Forms.Views
{
    /// <summary>
    /// Base view for Attched Files as Images and Videos. Provides everything for discarding item within collection.
    /// </summary>
    public abstract class BaseTemplateView : ContentView
    {
        #region Bindable Properties
        public static readonly BindableProperty OptionalCaptionProperty =
            BindableProperty.Create(nameof(OptionalCaption),
                                    typeof(string),
                                    typeof(ImageSelectionElement),
                                    defaultBindingMode: BindingMode.TwoWay,
                                    propertyChanged: OnOptionalCaptionPropertyChanged);

        public static readonly BindableProperty DiscardCommandProperty = BindableProperty.Create(
            nameof(DiscardCommand),
            typeof(ICommand),
            typeof(BaseTemplateView),
            defaultBindingMode: BindingMode.TwoWay,
            propertyChanged: OnDiscardCommandPropertyChanged);
        #endregion

        #region Properties
        public string OptionalCaption
        {
            get => GetValue(OptionalCaptionProperty)?.ToString();
            set => SetValue(OptionalCaptionProperty, value);
        }
        #endregion

        protected IconEntry _captionIconEntry;
        protected Image _image;

        /// <summary>
        /// A plain field, not backed by the bindable property, so only
        /// OnDiscardCommandPropertyChanged writes it.
        /// </summary>
        public ICommand DiscardCommand;

        protected abstract void SetViewImpl();

        protected abstract ImageSource _errorIconSource { get; }
 
        /// <summary>
        /// An ErrorMediaPickerResult only swaps the image source, and only when _image exists;
        /// every other binding context goes to SetViewImpl.
        /// </summary>
        private void CheckAndSetError()
        {
            if (ViewModel is ErrorMediaPickerResult)
            {
                if (_image != null)
                {
                    _image.Source = _errorIconSource;
                }
            }
            else
            {
                SetViewImpl();
            }
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            CheckAndSetError();
        }

        /// <summary>
        /// Only ImageTemplateView instances take the new command; for other subclasses the field is
        /// left unchanged.
        /// </summary>
        static void OnDiscardCommandPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is ImageTemplateView view)
            {
                view.DiscardCommand = newValue as ICommand;
                view.DiscardCommand?.CanExecute(true);
            }
        }

        /// <summary>
        /// The caption is pushed to the entry, and back to the bound result when that result is a
        /// MediaPickerResultWithCaption.
        /// </summary>
        protected static void OnOptionalCaptionPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            // _captionIconEntry must already have been created by Build, or setting a caption
            // throws a NullReferenceException.
            if (bindable is BaseTemplateView bindableObject)
            {
                bindableObject._captionIconEntry.Text = newValue?.ToString();
                if (bindableObject.ViewModel is MediaPickerResultWithCaption captionResult)
                {
                    captionResult.Caption = newValue?.ToString();
                }
            }
        }

        public virtual event EventHandler<DiscardButtonEventArgs> DiscardButtonTapped;

        protected IMediaPickerResult ViewModel => BindingContext as IMediaPickerResult;

        /// <summary>
        /// Build runs from this base constructor, so it executes before any subclass constructor
        /// body, and anything it needs from the subclass must already be set by field initializers.
        /// </summary>
        protected BaseTemplateView()
        {
            Build();
        }

        protected abstract void Build();

        /// <summary>
        /// Each read builds a new button, and the click handler reads ViewModel when clicked, so
        /// the event carries the item bound at that moment.
        /// </summary>
        protected virtual Button DiscardButton => new Button { Padding = 1 }
                .Margin(0, 3, 15, 6)
                .End()
                .BackgroundColor(Color.Transparent)
                .Invoke(b =>
                {
                    b.ImageSource = new FontImageSource
                    {
                        FontFamily = Styles.ThriveIconFontFamily,
                        Glyph = "\uE80E",
                        Size = 11
                    }.SetDynamicResourceFluent(FontImageSource.ColorProperty, nameof(Styles.MetaTextColor));
                    b.Clicked += (sender, args) =>
                    {
                        DiscardButtonTapped?.Invoke(sender, new DiscardButtonEventArgs { Item = ViewModel });
                    };
                });
    }
}
