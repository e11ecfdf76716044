/*
 * Declares the bindable layout settings of a grid control built on ContentView: the items source,
 * column count, item colours, border size, spacing, text padding and text line count. Each setting
 * is a BindableProperty whose default comes from the constants below, so XAML or bindings can
 * drive it and unset values fall back to those constants. The constructor resolves a scaling
 * service once, and the other parts of this partial class use it to turn points into pixels.
 */
using DLToolkit.Forms.Controls;
using System.Collections;
using ZendaLio.Portable;
using ZendaLio.Portable.Services;
using Xamarin.Forms;

namespace ZendaLio.Forms.Controls
{
    public partial class GridView : ContentView
    {
        #region Private Fields

        /// <summary>
        /// Set in the constructor and kept for the control's lifetime; the pixel-conversion methods
        /// in the other part of this class read it, so it has to be set before they run.
        /// </summary>
        private readonly IScalingService _scalingService;

        #region Default Values 

        /// <summary>
        /// Fallback values for the int bindable properties below; each applies until a value is set
        /// or bound.
        /// </summary>
        private const int DefaultSpanCount = 2;
        private const int DefaultBorderSize = 2;
        private const int DefaultItemSpacing = 25;
        private const int DefaultItemTextPadding = 2;
        private const int DefaultItemTextLines = 2;

        #endregion

        #endregion

        public GridView()
        {
            // The lookup happens on every construction, so an IScalingService has to be registered
            // in the container before any GridView is created.
            _scalingService = Container.Instance.Retrieve<IScalingService>();
        }

        #region Bindable Properties

        /// <summary>
        /// No default value is given, so ItemsSource reads as null until it is assigned or bound.
        /// </summary>
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(
            nameof(ItemsSource),
            typeof(IEnumerable),
            typeof(GridView));

        /// <summary>
        /// Number of columns; GetImageUrlForViewDimensions divides the control width by it, so it
        /// needs to stay above zero.
        /// </summary>
        public static readonly BindableProperty SpanCountProperty = BindableProperty.Create(
            nameof(SpanCount),
            typeof(int),
            typeof(GridView),
            DefaultSpanCount);

        public static readonly BindableProperty ItemBackgroundColorProperty = BindableProperty.Create(
             nameof(ItemBackgroundColor),
             typeof(Color),
             typeof(GridView),
             Color.White);

        /// <summary>
        /// Background and border both default to white, so with default values the border does not
        /// stand out from the item.
        /// </summary>
        public static readonly BindableProperty ItemBorderColorProperty = BindableProperty.Create(
             nameof(ItemBorderColor),
             typeof(Color),
             typeof(GridView),
             Color.White);

        public static readonly BindableProperty ItemBorderSizeProperty = BindableProperty.Create(
             nameof(ItemBorderSize),
             typeof(int),
             typeof(GridView),
             DefaultBorderSize);

        public static readonly BindableProperty ItemSpacingProperty = BindableProperty.Create(
             nameof(ItemSpacing),
             typeof(int),
             typeof(GridView),
             DefaultItemSpacing);

        public static readonly BindableProperty ItemTextPaddingProperty = BindableProperty.Create(
             nameof(ItemTextPadding),
             typeof(int),
             typeof(GridView),
             DefaultItemTextPadding);

        public static readonly BindableProperty ItemTextLinesProperty = BindableProperty.Create(
             nameof(ItemTextLines),
             typeof(int),
             typeof(GridView),
             DefaultItemTextLines);

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets the IEnumerable items source.
        /// </summary>
        public IEnumerable ItemsSource
        {
            get => (IEnumerable)GetValue(ItemsSourceProperty);
            set => SetValue(ItemsSourceProperty, value);
        }

        /// <summary>
        /// Gets or sets the span count.
        /// </summary>
        public int SpanCount
        {
            get => (int)GetValue(SpanCountProperty);
            set => SetValue(SpanCountProperty, value);
        }

        /// <summary>
        /// Gets or sets the items background color.
        /// </summary>
        public Color ItemBackgroundColor
        {
            get => (Color)GetValue(ItemBackgroundColorProperty);
            set => SetValue(ItemBackgroundColorProperty, value);
        }

        /// <summary>
        /// Gets or sets the border color.
        /// </summary>
        public Color ItemBorderColor
        {
            get => (Color)GetValue(ItemBorderColorProperty);
            set => SetValue(ItemBorderColorProperty, value);
        }

        /// <summary>
        /// Gets or sets the size of the border.
        /// </summary>
        public int ItemBorderSize
        {
            get => (int)GetValue(ItemBorderSizeProperty);
            set => SetValue(ItemBorderSizeProperty, value);
        }

        /// <summary>
        /// Gets or sets the item spacing.
        /// </summary>
        public int ItemSpacing
        {
            get => (int)GetValue(ItemSpacingProperty);
            set => SetValue(ItemSpacingProperty, value);
        }

        /// <summary>
        /// Gets or sets the item text padding.
        /// </summary>
        public int ItemTextPadding
        {
            get => (int)GetValue(ItemTextPaddingProperty);
            set => SetValue(ItemTextPaddingProperty, value);
        }

        /// <summary>
        /// Gets or sets the item text lines.
        /// </summary>
        public int ItemTextLines
        {
            get => (int)GetValue(ItemTextLinesProperty);
            set => SetValue(ItemTextLinesProperty, value);
        }

        #endregion

        #region Dependent Properties

        /// <summary>
        /// Plain backing field rather than a BindableProperty: setting it raises no change
        /// notification, and it cannot be a binding target.
        /// </summary>
        bool _selectionEnabled;
        public bool SelectionEnabled
        {
            get => _selectionEnabled;
            set => _selectionEnabled = value;
        }

        #endregion
    }
}
