using System;
using ZendaLio.Portable;
using Xamarin.Forms;

namespace ZendaLio.Forms.Views
{
    /// <summary>
    /// Image whose picture can come from a function returning its URL, read again on each reload,
    /// so a recycled cell shows the picture of its current item. A renderer loads and caches it.
    /// </summary>
    public class TabImageView : Image
    {
        public static readonly BindableProperty FuncSourceProperty = BindableProperty.Create(
            nameof(FuncSource),
            typeof(Func<string>),
            typeof(TabImageView),
            null);

        public Func<string> FuncSource
        {
            get => (Func<string>)GetValue(FuncSourceProperty);
            set => SetValue(FuncSourceProperty, value);
        }

        /// <summary>
        /// Width over height; when above zero the view asks for the height that keeps it.
        /// </summary>
        public static readonly BindableProperty AspectRatioProperty = BindableProperty.Create(
            nameof(AspectRatio),
            typeof(double),
            typeof(TabImageView),
            0d,
            propertyChanged: (b, o, n) => ((TabImageView)b).InvalidateMeasure());

        public double AspectRatio
        {
            get => (double)GetValue(AspectRatioProperty);
            set => SetValue(AspectRatioProperty, value);
        }

        /// <summary>
        /// True while a renderer loads the picture that FuncSource names.
        /// </summary>
        public bool IsFuncLoading { get; set; }

        public event EventHandler<ErrorEventArgs> Error;

        /// <summary>
        /// Asks the renderer to read FuncSource again.
        /// </summary>
        public void OnReloadFuncSource()
        {
            OnPropertyChanged(FuncSourceProperty.PropertyName);
        }

        /// <summary>
        /// Asks the renderer to load Source again.
        /// </summary>
        public void OnReloadSource()
        {
            OnPropertyChanged(SourceProperty.PropertyName);
        }

        protected override SizeRequest OnMeasure(double widthConstraint, double heightConstraint)
        {
            var request = base.OnMeasure(widthConstraint, heightConstraint);
            if (AspectRatio <= 0 || double.IsInfinity(widthConstraint))
                return request;

            return new SizeRequest(new Size(widthConstraint, widthConstraint / AspectRatio));
        }

        public void OnError(ErrorEventArgs e)
        {
            Error?.Invoke(this, e);
        }
    }
}
