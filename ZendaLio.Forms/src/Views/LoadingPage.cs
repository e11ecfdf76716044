/*
 * Builds a page whose only content is a running activity indicator, centred on screen inside an
 * AbsoluteLayout. Its colour comes from the "PrimaryBodyColor" dynamic resource, so it follows
 * changes to that resource while the page is shown.
 */
using Xamarin.CommunityToolkit.Markup;
using Xamarin.Essentials;
using Xamarin.Forms;
using static Xamarin.CommunityToolkit.Markup.GridRowsColumns;

namespace ZendaLio.Forms.Views
{
	public sealed class LoadingPage : BaseContentPage
	{
		public LoadingPage() => Build();

		void Build()
		{
			// With PositionProportional, bounds of 0.5,0.5 place the StackLayout halfway into the
			// free space on each axis, which centres it. AutoSize lets it take the indicator's
			// natural size.
			Content = new AbsoluteLayout
			{
				Padding = 0,
				HorizontalOptions = LayoutOptions.FillAndExpand,
				VerticalOptions = LayoutOptions.FillAndExpand,
				Children =
				{
					// Content
					new StackLayout
					{
						Orientation = StackOrientation.Horizontal,
						Children =
						{
							new ActivityIndicator
                            {
                                // The indicator runs from construction, and nothing here stops it.
                                IsRunning = true,
                                VerticalOptions = LayoutOptions.Center
                            }
                            .SetDynamicResourceFluent(ActivityIndicator.ColorProperty, "PrimaryBodyColor"),
						}
                    }
					.AbsoluteBounds(0.5, 0.5, AbsoluteLayout.AutoSize, AbsoluteLayout.AutoSize)
                    .AbsoluteFlags(AbsoluteLayoutFlags.PositionProportional)
				}
			};
		}
	}
}
