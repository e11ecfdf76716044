/*
 * Registers three attached properties with static getters and setters, so any bindable object can
 * carry a hero flag, a hero item and a layout value. Nothing here reads them.
 */
using Xamarin.Forms;

namespace ZendaLio.Forms.Views
{
    /// <summary>
    /// Attached properties that tell a content list whether it leads with a hero item, which item
    /// that is, and which layout its items use.
    /// </summary>
    public static class ListDetailView
    {
        /// <summary>
        /// Defaults to false, so the bool cast in GetListHasHero holds on objects where it was
        /// never set.
        /// </summary>
        public static readonly BindableProperty ListHasHeroProperty =
            BindableProperty.CreateAttached("ListHasHero", typeof(bool), typeof(ListDetailView), false);

        /// <summary>
        /// The hero item and the layout are typed object, so any value can be attached and readers
        /// must cast it themselves.
        /// </summary>
        public static readonly BindableProperty ListHeroItemProperty =
            BindableProperty.CreateAttached("ListHeroItem", typeof(object), typeof(ListDetailView), null);

        public static readonly BindableProperty ListLayoutProperty =
            BindableProperty.CreateAttached("ListLayout", typeof(object), typeof(ListDetailView), null);

        public static bool GetListHasHero(BindableObject view) => (bool)view.GetValue(ListHasHeroProperty);

        public static void SetListHasHero(BindableObject view, bool value) => view.SetValue(ListHasHeroProperty, value);

        public static object GetListHeroItem(BindableObject view) => view.GetValue(ListHeroItemProperty);

        public static void SetListHeroItem(BindableObject view, object value) => view.SetValue(ListHeroItemProperty, value);

        public static object GetListLayout(BindableObject view) => view.GetValue(ListLayoutProperty);

        public static void SetListLayout(BindableObject view, object value) => view.SetValue(ListLayoutProperty, value);
    }
}
