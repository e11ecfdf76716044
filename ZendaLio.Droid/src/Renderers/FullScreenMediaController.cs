/*
 * A MediaController that adds an optional full-screen image button, restyles the seek bar and
 * darkens its background. The button is created in the constructor but placed in SetAnchorView,
 * after the base controller lays out its content, and its clicks invoke the FullScreenPressed
 * action. HandleOutsideTouch toggles the controller on touches that land outside the video. When
 * IsInVideoView is set, Show and Hide also switch the view's own visibility.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Widget;
using ZendaLio.Droid;
using ZendaLio.Portable.Services;

namespace ZendaLio.Droid.Renderers
{
    public class FullScreenMediaController : MediaController
    {
        /// <summary>
        /// Invoked on each button click, so it must be assigned before the button can be pressed.
        /// </summary>
        public Action FullScreenPressed;
        public bool IsInVideoView;
        private ImageButton _fullScreenButton;
        private bool _hasFullScreenButton;

        public FullScreenMediaController(Context context, bool hasFullScreenButton, bool willClose) : base(context)
        {
            _fullScreenButton = new ImageButton(Context);
            // willClose picks the exit icon; otherwise the enter icon is used.
            _fullScreenButton.SetImageResource(willClose ? Resource.Drawable.mediacontroller_exit_fullscreen : Resource.Drawable.mediacontroller_fullscreen);
            _fullScreenButton.SetScaleType(ImageView.ScaleType.FitCenter);
            _fullScreenButton.Background = null;
            _fullScreenButton.Click += (sender, e) =>
            {
                FullScreenPressed();
            };
            _hasFullScreenButton = hasFullScreenButton;
        }

        public override void SetAnchorView(View view)
        {
            base.SetAnchorView(view);
            if (_hasFullScreenButton)
            {
                var scalingService = Xamarin.Forms.DependencyService.Get<IScalingService>();
                var size = (int)scalingService.PointsToPixels(42); // actual icon is 26 with 8 padding
                var layoutParams = new FrameLayout.LayoutParams(size, size)
                {
                    Gravity = GravityFlags.Top | GravityFlags.End
                };

                layoutParams.TopMargin = 24; // makes it centered vertically
                // Added after the base call, so it is laid out over the controller's own content
                // in the top end corner.
                this.AddView(_fullScreenButton, layoutParams);
            }

            TintProgressBar(this);
            // Alpha 128 out of 255 gives roughly half-transparent black, applied to both the
            // controller and its first child layout.
            SetBackgroundColor(new Color(0, 0, 0, 128));
            if (GetChildAt(0) is LinearLayout childAt)
            {
                childAt.SetBackgroundColor(new Color(0, 0, 0, 128));
            }
        }

        // tints the progress bar - the MediaController doesn't allow you to style it
        private void TintProgressBar(View view)
        {
            if (view is MediaController controller)
            {
                // Recursion enters only MediaController and LinearLayout containers; other view
                // groups are not searched.
                for (var i = 0; i < controller.ChildCount; i++)
                {
                    TintProgressBar(controller.GetChildAt(i));
                }
                return;
            }

            if (view is LinearLayout linearLayout)
            {
                for (var i = 0; i < linearLayout.ChildCount; i++)
                {
                    TintProgressBar(linearLayout.GetChildAt(i));
                }
                return;
            }

            if (view is SeekBar seekBar)
            {
                // SrcIn keeps each drawable's shape but paints it fully in the given color: a
                // white thumb and a gray track.
                seekBar.Thumb.SetColorFilter(Color.White, PorterDuff.Mode.SrcIn);
                seekBar.ProgressDrawable.SetColorFilter(Color.Gray, PorterDuff.Mode.SrcIn);
            }
        }

        public override void Show()
        {
            base.Show();
            if (IsInVideoView)
            {
                Visibility = ViewStates.Visible;
            }
        }

        public override void Hide()
        {
            base.Hide();
            if (IsInVideoView)
            {
                Visibility = ViewStates.Gone;
            }
        }

        public void HandleOutsideTouch(VideoView videoView, View.TouchEventArgs e)
        {
            // Only the initial press counts, so one tap toggles once rather than on each move or
            // release.
            if (e.Event.Action != MotionEventActions.Down)
            {
                return;
            }

            var rect = new Rect();
            // The hit rect is in the video view's parent coordinates and is compared against the
            // touch point of the view that received the event.
            videoView.GetHitRect(rect);

            if (rect.Contains((int)e.Event.GetX(), (int)e.Event.GetY()))
            {
                return;
            }

            if (IsShowing)
            {
                Hide();
            }
            else
            {
                Show();
            }
        }
    }
}
