/*
 * Adds an image height setting with a default of 0, and a margin derived from the item spacing.
 */
using System;
using Xamarin.Forms;

namespace ZendaLio.Forms.Controls
{
    public partial class GridView
    {
        #region Bindable Properties

        public static readonly BindableProperty ImageHeightProperty = BindableProperty.Create(
            nameof(ImageHeight),
            typeof(Double),
            typeof(GridView),
            0d);

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets the image height.
        /// </summary>
        public Double ImageHeight
        {
            get => (Double)GetValue(ImageHeightProperty);
            set => SetValue(ImageHeightProperty, value);
        }

        #endregion

        #region Dependent Properties

        /// <summary>
        /// Half the spacing, computed as a double so that odd values keep the fraction: the default
        /// of 25 gives 12.5, not 12. It is read-only and not bindable.
        /// </summary>
        public double ItemMargin => ItemSpacing / 2d;

        #endregion
    }
}
