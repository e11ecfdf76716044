/*
 * Shows a close image over a gradient strip and hides both when the root master-detail page sits
 * at its first detail page showing menu content. Each size allocation re-checks that visibility
 * and pins the image layout to the right edge with a top safe-area adjustment. FadeIfShown
 * animates opacity, then updates input handling.
 */
using System;
using Xamarin.Forms;
using ZendaLio.Portable.ViewModels;
using ZendaLio.Portable;
using ZendaLio.Portable.ViewModels.Content;
using ZendaLio.Portable.Models;
using Image = Xamarin.Forms.Image;
namespace ZendaLio.Forms.Views
{
    public class ImageCloseView : ContentView
    {
        GraduatedFillView _closeImageGradientView;
        AbsoluteLayout _closeImageLayout;
        Image _closeImage;
        uint _overlayFadeAnimationTime;
        Easing _overlayFadeAnimationEasing;
        static int CloseImageGradientHeight = 80;
        bool _showCloseButton;
        int _closeImagePadding;
        int _closeImageSize;
        protected override void OnSizeAllocated(double width, double height)
        {
            var rootIsMasterDetail = Application.Current.MainPage is MasterDetailPage masterPage &&
                                     masterPage.Detail?.Navigation?.NavigationStack?.Count <= 1;
            // Any missing link in this chain (a different page type or a null) yields null, which
            // is not Menu, so the close button stays shown.
            var isMenu = (((Application.Current?.MainPage as AppMasterPage)?.Detail as NavigationPage)?.CurrentPage?.BindingContext as ContentViewModel)?.CurrentContentViewModel?.Content?.ContentType == ContentType.Menu;
            _showCloseButton = !(rootIsMasterDetail && isMenu);

            _closeImage.IsVisible = _showCloseButton;
            _closeImageGradientView.IsVisible = _showCloseButton;
            // Visibility is set before this guard, so it updates even for zero sizes, but on that
            // path base.OnSizeAllocated is skipped.
            if (width <= 0 || height <= 0)
            {
                return;
            }

            _closeImageGradientView.WidthRequest = Width;
            // For example, Width 400, size 24 and padding 8 give a left margin of 400 - 24 - 16 =
            // 360.
            var imageLayoutMargin = new Thickness(Width - _closeImageSize - (2 * _closeImagePadding), 0, 0, 0);
            var layoutMarginHeight = imageLayoutMargin.VerticalThickness;
            _closeImageLayout.Margin = imageLayoutMargin.ToSafeMargin(DirectionalConstraint.Top);
            // This is the extra vertical thickness the safe-margin conversion added, so the
            // gradient grows by that amount to cover it.
            var layoutMarginHeightDiff = _closeImageLayout.Margin.VerticalThickness - layoutMarginHeight;
            _closeImageGradientView.HeightRequest = CloseImageGradientHeight + layoutMarginHeightDiff;

            base.OnSizeAllocated(width, height);
        }

        public void FadeIfShown(bool visible)
        {
            // Opacity reaches 1 only if the button is shown, but input transparency follows
            // `visible` alone. It is applied after the fade on the main thread, because the
            // continuation may run elsewhere.
            this.FadeTo(visible && _showCloseButton ? 1 : 0, _overlayFadeAnimationTime, _overlayFadeAnimationEasing).ContinueWith(task => Device.BeginInvokeOnMainThread(() =>
            {
                InputTransparent = !visible;
                _closeImageGradientView.InputTransparent = !visible;
                _closeImageLayout.InputTransparent = !visible;
                _closeImage.InputTransparent = !visible;
            }));
        }
    }
}
