/*
 * Shows the context's Items in a two-column, vertical, single-selection CollectionView. It keeps
 * SelectedItem in step both ways and forwards ItemTemplate to the collection.
 */
using Xamarin.Forms;

namespace ZendaLio.Forms.Views.Layouts
{
    /// <summary>
    /// List content laid out in two columns: the context's Items, each drawn with ItemTemplate;
    /// a tapped item becomes the context's SelectedItem.
    /// </summary>
    public class FlowListContentView : ContentView
    {
        /// <summary>
        /// The template is pushed into the collection only on change, so until one is set the
        /// collection has no template.
        /// </summary>
        public static readonly BindableProperty ItemTemplateProperty = BindableProperty.Create(nameof(ItemTemplate), typeof(DataTemplate), typeof(FlowListContentView), null,
            propertyChanged: (b, o, n) => ((FlowListContentView)b)._collectionView.ItemTemplate = n as DataTemplate);

        readonly CollectionView _collectionView;

        public FlowListContentView()
        {
            _collectionView = new CollectionView
            {
                ItemsLayout = new GridItemsLayout(2, ItemsLayoutOrientation.Vertical),
                SelectionMode = SelectionMode.Single
            };
            _collectionView.SetBinding(ItemsView.ItemsSourceProperty, "Items");
            // Two-way, so setting SelectedItem in the view model selects the cell, and a tap
            // writes the item back.
            _collectionView.SetBinding(SelectableItemsView.SelectedItemProperty, "SelectedItem", BindingMode.TwoWay);
            Content = _collectionView;
        }

        public DataTemplate ItemTemplate
        {
            get => (DataTemplate)GetValue(ItemTemplateProperty);
            set => SetValue(ItemTemplateProperty, value);
        }
    }
}
