using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using ZendaLio.Forms.Views;

namespace ZendaLio.Forms.Extensions
{
    public static class ViewExtensions
    {
        /// <summary>
        /// The last row coming into view asks for the next page: the command is read when the row
        /// appears, so it may come from a binding context set later.
        /// </summary>
        public static ListView LoadsMoreAtLastRow(this ListView list, Func<ICommand> loadMoreItemsCommand)
        {
            list.ItemAppearing += (sender, e) =>
            {
                var last = list.ItemsSource?.Cast<object>().LastOrDefault();
                var command = loadMoreItemsCommand();
                if (last != null && e.Item == last && command?.CanExecute(null) == true)
                    command.Execute(null);
            };
            return list;
        }

        /// <summary>
        /// True when the element, or any view inside it, satisfies the predicate.
        /// </summary>
        public static bool MeetsCondition(this VisualElement element, Func<VisualElement, bool> predicate)
        {
            if (element == null)
                return false;

            if (predicate(element))
                return true;

            return element is Layout layout && layout.Children.OfType<VisualElement>().Any(child => child.MeetsCondition(predicate));
        }

        /// <summary>
        /// Wraps the view in a skeleton placeholder that pulses while content loads.
        /// </summary>
        public static SkeletonView ToSkeletonView(this View view)
        {
            var skeletonView = new SkeletonView(view);
            skeletonView.StartAnimation();
            return skeletonView;
        }

        /// <summary>
        /// Bump as a task: shrinks a little, overshoots, then settles back at scale 1 over 450 ms;
        /// animation exceptions are swallowed.
        /// </summary>
        public static async Task BumpTask(this VisualElement image)
        {
            try
            {
                await image.ScaleTo(0.96, 150, Easing.SinInOut);
                await image.ScaleTo(1.02, 150, Easing.SinInOut);
                await image.ScaleTo(1, 150, Easing.SinInOut);
            }
            catch { }
        }
    }
}
