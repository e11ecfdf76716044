/*
 * Lays out children like a stack layout, but a NullReferenceException thrown during layout is
 * reported to the app's insights service instead of propagating.
 */
using System;
using Xamarin.Forms;

namespace ZendaLio.Forms.Views
{
    public class SafeStackLayout : StackLayout
    {
        protected override void LayoutChildren(double x, double y, double width, double height)
        {
            try
            {
                base.LayoutChildren(x, y, width, height);
            }
            catch (NullReferenceException exception)
            {
                (Application.Current as App)?.InsightsService.Report(exception);
            }
        }
    }
}
