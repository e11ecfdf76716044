// Stand-in for the C# Markup extension methods (not the real packages): built as
// Xamarin.CommunityToolkit.Markup and, with FORMS_MARKUP defined, as the older
// Xamarin.Forms.Markup (namespaces Xamarin.Forms.Markup and Xamarin.Forms.Markup.Default).
// Each method sets the bindings, grid cells, sizes and gestures through the Forms API.
using System;
using System.Globalization;
using Xamarin.Forms;
#if FORMS_MARKUP
using Xamarin.Forms.Markup.Default;

namespace Xamarin.Forms.Markup
#else
namespace Xamarin.CommunityToolkit.Markup
#endif
{
    public static class BindableObjectExtensions
    {
        public static TBindable Bind<TBindable>(this TBindable bindable, BindableProperty targetProperty, string path = ".", BindingMode mode = BindingMode.Default, IValueConverter converter = null) where TBindable : BindableObject
        {
            bindable.SetBinding(targetProperty, new Binding(path, mode, converter));
            return bindable;
        }

        public static TBindable Bind<TBindable, TSource, TDest>(this TBindable bindable, BindableProperty targetProperty, string path = ".", BindingMode mode = BindingMode.Default, Func<TSource, TDest> convert = null) where TBindable : BindableObject
            => bindable.Bind(targetProperty, path, mode, new FuncConverter<TSource, TDest>(convert));

        /// <summary>
        /// Binds the default property of the bindable's type.
        /// </summary>
        public static TBindable Bind<TBindable>(this TBindable bindable, string path = ".", BindingMode mode = BindingMode.Default, IValueConverter converter = null) where TBindable : BindableObject
            => bindable.Bind(DefaultBindableProperties.GetFor(bindable), path, mode, converter);

        /// <summary>
        /// Binds the command to path and, given a parameterPath, the command parameter to that.
        /// </summary>
        public static TBindable BindCommand<TBindable>(this TBindable bindable, string path = ".", string parameterPath = null) where TBindable : BindableObject
        {
            var (commandProperty, parameterProperty) = DefaultBindableProperties.GetCommandFor(bindable);
            bindable.SetBinding(commandProperty, path);
            if (parameterPath != null)
                bindable.SetBinding(parameterProperty, parameterPath);
            return bindable;
        }

        public static TBindable Assign<TBindable, TVariable>(this TBindable bindable, out TVariable variable) where TBindable : BindableObject, TVariable
        {
            variable = bindable;
            return bindable;
        }

        public static TBindable Invoke<TBindable>(this TBindable bindable, Action<TBindable> action) where TBindable : BindableObject
        {
            action?.Invoke(bindable);
            return bindable;
        }

        public static TElement DynamicResource<TElement>(this TElement element, BindableProperty property, string key) where TElement : Element
        {
            element.SetDynamicResource(property, key);
            return element;
        }

        public static TElement Effects<TElement>(this TElement element, params Effect[] effects) where TElement : Element
        {
            foreach (var effect in effects)
                element.Effects.Add(effect);
            return element;
        }
    }

    public static class ViewExtensions
    {
        public static TView Margin<TView>(this TView view, Thickness margin) where TView : View
        {
            view.Margin = margin;
            return view;
        }

        public static TView Margin<TView>(this TView view, double uniformSize) where TView : View
            => view.Margin(new Thickness(uniformSize));

        public static TView Margin<TView>(this TView view, double horizontalSize, double verticalSize) where TView : View
            => view.Margin(new Thickness(horizontalSize, verticalSize));

        public static TView Margin<TView>(this TView view, double left, double top, double right, double bottom) where TView : View
            => view.Margin(new Thickness(left, top, right, bottom));

        public static TView Margins<TView>(this TView view, double left = 0, double top = 0, double right = 0, double bottom = 0) where TView : View
            => view.Margin(new Thickness(left, top, right, bottom));

        public static TLayout Padding<TLayout>(this TLayout layout, double uniformSize) where TLayout : Layout
        {
            layout.Padding = new Thickness(uniformSize);
            return layout;
        }

        public static TLayout Paddings<TLayout>(this TLayout layout, double left = 0, double top = 0, double right = 0, double bottom = 0) where TLayout : Layout
        {
            layout.Padding = new Thickness(left, top, right, bottom);
            return layout;
        }

        public static TElement Width<TElement>(this TElement element, double request) where TElement : VisualElement
        {
            element.WidthRequest = request;
            return element;
        }

        public static TElement Height<TElement>(this TElement element, double request) where TElement : VisualElement
        {
            element.HeightRequest = request;
            return element;
        }

        public static TElement BackgroundColor<TElement>(this TElement element, Color color) where TElement : VisualElement
        {
            element.BackgroundColor = color;
            return element;
        }

        public static TView FillExpand<TView>(this TView view) where TView : View
        {
            view.HorizontalOptions = LayoutOptions.FillAndExpand;
            view.VerticalOptions = LayoutOptions.FillAndExpand;
            return view;
        }

        /// <summary>
        /// Aligns the view horizontally at the end.
        /// </summary>
        public static TView End<TView>(this TView view) where TView : View
        {
            view.HorizontalOptions = LayoutOptions.End;
            return view;
        }

        public static TLabel TextCenterHorizontal<TLabel>(this TLabel label) where TLabel : Label
        {
            label.HorizontalTextAlignment = TextAlignment.Center;
            return label;
        }

        /// <summary>
        /// Adds a tap gesture recognizer, set up by init, to the element.
        /// </summary>
        public static TElement TapGesture<TElement>(this TElement element, Action<TapGestureRecognizer> init) where TElement : BindableObject, IGestureRecognizers
        {
            var gesture = new TapGestureRecognizer();
            init?.Invoke(gesture);
            element.GestureRecognizers.Add(gesture);
            return element;
        }

        /// <summary>
        /// Adds a tap gesture recognizer whose command is bound to commandPath.
        /// </summary>
        public static TElement BindTapGesture<TElement>(this TElement element, string commandPath) where TElement : BindableObject, IGestureRecognizers
            => element.TapGesture(g => g.SetBinding(TapGestureRecognizer.CommandProperty, commandPath));
    }

    public static class GridExtensions
    {
        public static TBindable Row<TBindable, TRow>(this TBindable bindable, TRow row) where TBindable : BindableObject where TRow : Enum
        {
            Grid.SetRow(bindable, Convert.ToInt32(row));
            return bindable;
        }

        public static TBindable Column<TBindable>(this TBindable bindable, int column) where TBindable : BindableObject
        {
            Grid.SetColumn(bindable, column);
            return bindable;
        }

        public static TBindable RowSpan<TBindable>(this TBindable bindable, int span) where TBindable : BindableObject
        {
            Grid.SetRowSpan(bindable, span);
            return bindable;
        }

        public static TBindable ColumnSpan<TBindable>(this TBindable bindable, int span) where TBindable : BindableObject
        {
            Grid.SetColumnSpan(bindable, span);
            return bindable;
        }
    }

    public static class GridRowsColumns
    {
        public static GridLength Auto => GridLength.Auto;

        public static GridLength Star => GridLength.Star;

        public static class Rows
        {
            /// <summary>
            /// One row for each enum value, given in the order of their values 0, 1, 2...
            /// </summary>
            public static RowDefinitionCollection Define<TEnum>(params (TEnum row, GridLength height)[] rows) where TEnum : Enum
            {
                var definitions = new RowDefinitionCollection();
                for (var i = 0; i < rows.Length; i++)
                {
                    if (Convert.ToInt32(rows[i].row) != i)
                        throw new ArgumentException($"Row {rows[i].row} is given at index {i}, but its value is {Convert.ToInt32(rows[i].row)}.", nameof(rows));
                    definitions.Add(new RowDefinition { Height = rows[i].height });
                }
                return definitions;
            }
        }

        public static class Columns
        {
            public static ColumnDefinitionCollection Define(params GridLength[] widths)
            {
                var definitions = new ColumnDefinitionCollection();
                foreach (var width in widths)
                    definitions.Add(new ColumnDefinition { Width = width });
                return definitions;
            }
        }
    }

    /// <summary>
    /// A Forms style of TTarget, given as (property, value) setters.
    /// </summary>
    public class Style<TTarget> where TTarget : BindableObject
    {
        readonly Style _formsStyle = new Style(typeof(TTarget));

        public Style(params (BindableProperty Property, object Value)[] setters)
        {
            foreach (var (property, value) in setters)
                _formsStyle.Setters.Add(new Setter { Property = property, Value = value });
        }

        public static implicit operator Style(Style<TTarget> style) => style?._formsStyle;

        public Style<TTarget> BasedOn(Style style)
        {
            _formsStyle.BasedOn = style;
            return this;
        }
    }

    /// <summary>
    /// A one-way value converter from a function; a value that is not a TSource converts as
    /// TSource's default.
    /// </summary>
    public class FuncConverter<TSource, TDest> : IValueConverter
    {
        readonly Func<TSource, TDest> _convert;

        public FuncConverter(Func<TSource, TDest> convert)
        {
            _convert = convert;
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            => _convert(value is TSource source ? source : default);

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            => throw new NotSupportedException();
    }
}

#if FORMS_MARKUP
namespace Xamarin.Forms.Markup.Default
#else
namespace Xamarin.CommunityToolkit.Markup
#endif
{
    /// <summary>
    /// The property that Bind and BindCommand set when none is named.
    /// </summary>
    public static class DefaultBindableProperties
    {
        public static BindableProperty GetFor(BindableObject bindable) => bindable switch
        {
            Label => Label.TextProperty,
            _ => throw new ArgumentException($"{bindable.GetType()} has no default bindable property.", nameof(bindable))
        };

        public static (BindableProperty Command, BindableProperty CommandParameter) GetCommandFor(BindableObject bindable) => bindable switch
        {
            Button => (Button.CommandProperty, Button.CommandParameterProperty),
            ImageButton => (ImageButton.CommandProperty, ImageButton.CommandParameterProperty),
            TapGestureRecognizer => (TapGestureRecognizer.CommandProperty, TapGestureRecognizer.CommandParameterProperty),
            _ => throw new ArgumentException($"{bindable.GetType()} has no default command property.", nameof(bindable))
        };
    }
}
