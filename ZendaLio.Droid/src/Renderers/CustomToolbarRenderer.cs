/*
 * Rebuilds the Android navigation bar for the page that is current when a NavigationPage is first
 * attached. When that page appears, the first toolbar item with Priority -1 is moved to the left
 * edge as a tappable image or text, and the page title is redrawn as a centered TextView.
 * OnElementChanged wires and unwires the Appearing and click handlers. ContentPage_Appearing finds
 * the toolbar, reads the bar colour and calls the Add* helpers, which share the toolbar, colour
 * and left-item fields. Separately, every TextView added to a toolbar that joins this renderer's
 * view gets the bold Lato typeface.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using Platform.Library.Droid.Extensions;
using ZendaLio;
using ZendaLio.Droid.Renderers;
using ZendaLio.Forms.Extensions;
using ZendaLio.Forms.Resources.Fonts;
using ZendaLio.Portable;
using ZendaLio.Portable.Extensions;
using ZendaLio.Portable.Services;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Xamarin.Forms.Platform.Android.AppCompat;
using Color = Xamarin.Forms.Color;
using ContentPage = Xamarin.Forms.ContentPage;
using MenuItem = Xamarin.Forms.MenuItem;
using Orientation = Android.Widget.Orientation;
using Path = System.IO.Path;
using RelativeLayout = Android.Widget.RelativeLayout;
using Toolbar = AndroidX.AppCompat.Widget.Toolbar;
using View = Android.Views.View;

[assembly: ExportRenderer(typeof(NavigationPage), typeof(CustomToolbarRenderer))]

namespace ZendaLio.Droid.Renderers
{
    public sealed class CustomToolbarRenderer : NavigationPageRenderer
    {
        /// <summary>
        /// Static, so it holds the context of the most recently constructed renderer and is shared
        /// by all instances; every view built in the Add* helpers is created with it.
        /// </summary>
        private static Context _context;
        private ToolbarItem _toolbarItemToGoLeft;
        private ContentPage _contentPage;
        private ImageView _imageView;
        private TextView _titleTextView;
        private TextView _textView;
        private RelativeLayout _imageRelativeLayout;
        private Toolbar _toolbar;
        /// <summary>
        /// Re-read on each appearance; it decides between white and default text colours and is
        /// passed on when the left icon is chosen.
        /// </summary>
        private Color _toolbarColor;

        /// <summary>
        /// Resolved once per renderer; converts the 56-point image box and the 20-point title
        /// padding into pixels.
        /// </summary>
        private readonly IScalingService _scalingService = Container.Instance.Retrieve<IScalingService>();

        public CustomToolbarRenderer(Context context) : base(context)
        {
            _context = context;
        }

        public override void OnViewAdded(View child)
        {
            base.OnViewAdded(child);
            // Only Toolbar children are subscribed, so the typeface rule below applies just to
            // views added inside a toolbar.
            if (child is Toolbar toolbar)
            {
                toolbar.ChildViewAdded += Toolbar_ChildViewAdded;
            }
        }

        private void Toolbar_ChildViewAdded(object sender, ViewGroup.ChildViewAddedEventArgs e)
        {
            // Each TextView child gets the bold typeface, which is created on first use and reused
            // afterwards.
            if (e.Child is TextView textView)
            {
                textView.Typeface = latoBold.Value;
            }
        }

        protected override void OnElementChanged(ElementChangedEventArgs<NavigationPage> e)
        {
            base.OnElementChanged(e);
            // Gets the First ContentPage. 
            if (e.NewElement != null && e.OldElement == null && e.NewElement.CurrentPage != null)
            {
                // Subscribes only on the first attach, and only to the page that is current at
                // that moment.
                _contentPage = e.NewElement.CurrentPage as ContentPage;
                if (_contentPage != null)
                {
                    _contentPage.Appearing += ContentPage_Appearing;
                }
            }
            // On detach, the handlers that point back into this renderer are removed from the page
            // and from the left views.
            if (e.OldElement != null)
            {
                if (_contentPage != null)
                    _contentPage.Appearing -= ContentPage_Appearing;

                if (_imageRelativeLayout != null)
                    _imageRelativeLayout.Click -= LeftToolbarItemClicked;
                if (_textView != null)
                    _textView.Click -= LeftToolbarItemClicked;
            }
        }

        private void ContentPage_Appearing(object sender, EventArgs e)
        {
            // The toolbar and bar colour are looked up again on every appearance; the casts expect
            // the sender's parent to be a NavigationPage.
            _toolbar = FindViewById<Toolbar>(Resource.Id.toolbar);
            _toolbarColor = ((sender as ContentPage)!.Parent as NavigationPage)!.BarBackgroundColor;
            if (_toolbar != null)
            {
                IList<ToolbarItem> toolbarItems = _contentPage.ToolbarItems;
                if (toolbarItems?.Count > 0)
                {
                    // sets up Left Toolbar Icon or Text
                    foreach (ToolbarItem toolbarItem in toolbarItems)
                    {
                        // Priority -1 marks the item to move left; the return below means only the
                        // first such item is handled, and pages without one keep the default
                        // layout.
                        if (toolbarItem.Priority == -1)
                        {
                            // Zeroing padding and insets lets the left view and the title start at
                            // the toolbar's edge rather than after the default inset.
                            _toolbar.SetPadding(0, 0, 0, 0);
                            _toolbar.SetContentInsetsAbsolute(0, 0);
                            _toolbarItemToGoLeft = toolbarItem;
                            // An icon wins over text; an item with neither creates no left view.
                            if (toolbarItem.IconImageSource != null)
                            {
                                AddLeftSideImage();
                            }
                            else if (!string.IsNullOrEmpty(toolbarItem.Text))
                            {
                                AddLeftSideTextView();
                            }

                            // The item is taken out of ToolbarItems only when a left view exists,
                            // so it is not also shown in the normal menu.
                            if (_imageView != null || _textView != null)
                            {
                                _contentPage.ToolbarItems.Remove(toolbarItem);
                            }

                            // A page with a null Title gets no custom title view.
                            if (_contentPage.Title != null)
                            {
                                AddTitleTextView(_contentPage);
                            }

                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Both typefaces are built lazily, at most once per process, and shared by all renderers.
        /// </summary>
        private static readonly Lazy<Typeface> latoRegular = new(() => ZendaLio.Forms.Resources.Fonts.FontHelpers.Lato.FontNameToTypeface());
        private static readonly Lazy<Typeface> latoBold = new(() => ZendaLio.Forms.Resources.Fonts.FontHelpers.LatoBold.FontNameToTypeface());

        private void AddLeftSideImage()
        {
            // 56 points converted to pixels gives a square box; for example, if the service maps 1
            // point to 3 pixels, the box is 168 by 168.
            int scaledImageSizeInPx = (int)_scalingService.PointsToPixels(56);

            // Clicks go to this container rather than the image, so the whole square is the tap
            // target.
            _imageRelativeLayout = new RelativeLayout(_context)
            {
                LayoutParameters = new LinearLayout.LayoutParams(scaledImageSizeInPx, scaledImageSizeInPx)
                {
                    Gravity = GravityFlags.CenterVertical
                },
                Clickable = true,
            };
            _imageRelativeLayout.Click += LeftToolbarItemClicked;

            _imageView = new ImageView(_context);

            // Gets the Icon from Resources
            if (_toolbarItemToGoLeft.IconImageSource is FontImageSource fontImageSource)
            {
                // The font glyph is rendered to a bitmap asynchronously; the empty image view is
                // added below first and filled in when the task completes.
                this.SetLeftSideImage(fontImageSource).FireAndForgetSafeAsync();
            }
            else if (_toolbarItemToGoLeft.IconImageSource is FileImageSource fileImageSource)
            {
                // Only a FileImageSource is read here; any other source leaves the icon empty.
                string iconPath = fileImageSource.File;
                string icon =  Path.GetFileNameWithoutExtension(iconPath);
                // Only the file name without its extension is passed on as a resource name,
                // together with the bar colour.
                _imageView.SetImageResourceForBackgroundColor(icon, _toolbarColor);
            }


            // The image keeps its own size and is centered inside the square container.
            RelativeLayout.LayoutParams layoutParams = new(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
            layoutParams.AddRule(LayoutRules.CenterInParent);
            _imageView.LayoutParameters = layoutParams;

            _imageRelativeLayout.AddView(_imageView);
            _toolbar.AddView(_imageRelativeLayout);
        }

        private async Task SetLeftSideImage(FontImageSource fontImageSource)
        {
            var bitmap = await fontImageSource.GetBitmap(this.Context);

            _imageView.SetImageBitmap(bitmap);


        }

        private void AddLeftSideTextView()
        {
            _textView = new TextView(_context)
            {
                Text = _toolbarItemToGoLeft.Text,
                Clickable = true
            };
            // The text keeps its default colour on light bars and turns white on dark ones; its
            // typeface comes from Toolbar_ChildViewAdded when it is added.
            if (!_toolbarColor.IsLight())
            {
                _textView.SetTextColor(Android.Graphics.Color.White);
            }
            _textView.Click += LeftToolbarItemClicked;
            _textView.LayoutParameters = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.WrapContent,
                ViewGroup.LayoutParams.MatchParent);

            _toolbar.AddView(_textView);
        }

        private void LeftToolbarItemClicked(object sender, EventArgs e)
        {
            // With no command, or with a command that can execute with its parameter, Activate
            // fires the item as a normal menu tap would; otherwise the tap is ignored.
            if (_toolbarItemToGoLeft.Command == null || _toolbarItemToGoLeft.Command.CanExecute(_toolbarItemToGoLeft.CommandParameter))
            {
                ((IMenuItemController)_toolbarItemToGoLeft).Activate();
            }
        }

        private void AddTitleTextView(ContentPage contentPage)
        {
            _titleTextView = new TextView(_context)
            {
                LayoutParameters = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.WrapContent,
                    ViewGroup.LayoutParams.MatchParent),
                Gravity = GravityFlags.Center,
                Text = contentPage.Title
            };
            // Black by default and white on a dark bar; TextSize 20 is in scaled pixels.
            _titleTextView.SetTextColor(Android.Graphics.Color.Black);
            if (!_toolbarColor.IsLight())
            {
                _titleTextView.SetTextColor(Android.Graphics.Color.White);
            }
            _titleTextView.TextSize = 20;
            // Clearing the page Title keeps the default title from showing next to this view.
            contentPage.Title = string.Empty;
            // 20 points of left padding are added only when a left view exists, so the title does
            // not touch it; otherwise it starts at the zeroed inset.
            if (_imageView != null || _textView != null)
                _titleTextView.SetPadding((int)_scalingService.PointsToPixels(20), 0, 0, 0);
            _toolbar.AddView(_titleTextView);
        }
    }
}
