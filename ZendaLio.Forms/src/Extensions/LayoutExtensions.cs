/*
 * Polls a layout's direct children for the first one that passes the predicate, checking at most
 * 12 times. Each check is posted to the main thread while the waiting loop runs on a background
 * task. It resolves to the matching child, or null if none matched.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace ZendaLio.Forms.Extensions
{
    public static class LayoutExtensions
    {
        public static async Task<VisualElement> FindWhenVisible(this Layout<View> layout, Func<VisualElement, bool> predicate)
        {
            VisualElement result = null;

            await Task.Run(async () =>
            {
                for (var i = 0; i < 12 && result == null; i++)
                {
                    System.Action action = () =>
                    {
                        foreach (var child in layout.Children)
                        {
                            if (child.MeetsCondition(predicate))
                            {
                                result = child;

                                break;
                            }
                        }
                    };

                    Device.BeginInvokeOnMainThread(action);

                    // The check is only queued, not run, so a match is usually seen on the next
                    // pass. This makes the worst case 12 waits of 400 ms, about 4.8 seconds.
                    if (result == null)
                    {
                        await Task.Delay(400);
                    }
                }
            });

            return result;
        }   
    }
}
