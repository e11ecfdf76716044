/*
 * Lays out a notification card beside the text, type icon and date, with either one large creator
 * avatar or two overlapping small ones. Each avatar resolves its URL lazily through a FuncSource
 * lambda that reads the current ViewModel. On every binding context change, the view uses
 * IsMultiple to choose which avatars are visible, asks all three to reload, and then lets the base
 * class fill the shared controls.
 */
using ZendaLio.Portable.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Markup;
using static ZendaLio.Forms.Views.FluentLayoutHelpers;

namespace ZendaLio.Forms.Views
{
    public class NotificationViewWithProfilePictures : NotificationView
    {
        FastCircleImage _profileImageSmall1;

        FastCircleImage _profileImage;

        FastCircleImage _profileImageSmall2;

        /// <summary>
        /// Large 38 by 38 avatar for a single creator, placed at the top left of the content area.
        /// </summary>
        FastCircleImage ProfileImage => 
            new FastCircleImage
            {
                Aspect = Aspect.AspectFill,
                IsVisible = true,
                FuncSource = () => 
                {
                    return ViewModel?.CreatedBy1?.ProfilePictureUrl;
                }
            }
            .Assign(out _profileImage)
            .AbsoluteBounds(0, 0, 38, 38);

        /// <summary>
        /// The small avatars start hidden. The second is offset by 10 and 13 so it overlaps this
        /// one, which shows the same CreatedBy1 picture as the large avatar.
        /// </summary>
        FastCircleImage ProfileImageSmall1 =>
            new FastCircleImage
            {
                Aspect = Aspect.AspectFill,
                IsVisible = false,
                FuncSource = () =>
                {
                    return ViewModel?.CreatedBy1?.ProfilePictureUrl;
                }
            }
            .Assign(out _profileImageSmall1)
            .AbsoluteBounds(0, 0, 24, 24);

        FastCircleImage ProfileImageSmall2 =>
            new FastCircleImage
            {
                Aspect = Aspect.AspectFill,
                IsVisible = false,
                FuncSource = () =>
                {
                    return ViewModel?.CreatedBy2?.ProfilePictureUrl;
                }
            }
            .Assign(out _profileImageSmall2)
            .AbsoluteBounds(10, 13, 24, 24);

        protected override Rectangle GetLabelBounds()
        {
            // X is 45, just past the 38-wide avatar. The width of 1 is proportional, so the label
            // spans the layout width, and the 45 right margin pulls its end back in. A height of
            // 43 holds the two allowed lines above the date row at 45.
            return new Rectangle(45, 0, 1, 43);
        }

        protected override Thickness GetLabelMargins()
        {
            return new Thickness(0, 0, 45, 0);
        }

        protected override Rectangle GetFriendlyDateLabelBounds()
        {
            // A width of -1 is AbsoluteLayout's auto-size value, and x 62 follows the 12-wide icon
            // at 45 with a gap of 5.
            return new Rectangle(62, 45, -1, 15);
        }

        protected override Rectangle GetNotificationTypeIconBounds()
        {
            // Matches the 12-point glyph size set by the base class and sits 2 below the date
            // label's top.
            return new Rectangle(45, 47, 12, 12);
        }

        protected override AbsoluteLayout GetFrameContent()
        {
            // Each property below is read once here, which creates its control and stores it in
            // the field the rebind code uses. Clipping keeps the overlapping avatars inside the
            // content area.
            return new AbsoluteLayout
            {
                IsClippedToBounds = true,
                Children =
                {
                    ProfileImage,
                    ProfileImageSmall1,
                    ProfileImageSmall2,
                    DisplayTextLabel,
                    NotificationTypeIcon,
                    FriendlyDateLabel,
                }
            };
        }

        protected override void OnBindingContextChanged()
        {
            // With no model, visibility is left as it was, and the reloads below resolve to null
            // URLs through the null-conditional lambdas.
            if(ViewModel != null)
            {
                if(ViewModel.IsMultiple)
                {
                    _profileImage.IsVisible = false;
                    _profileImage.Source = null; //Set the source to null to force unload.
                    _profileImageSmall1.IsVisible = true;
                    _profileImageSmall2.IsVisible = true;
                }
                else
                {
                    _profileImageSmall1.IsVisible = false;
                    _profileImageSmall2.IsVisible = false;
                    _profileImage.IsVisible = true;
                }
            }

            // The reloads run after visibility is set and read the new ViewModel through their
            // lambdas. The base call then fills the text, icon, tap command and background.
            _profileImage.OnReloadFuncSource();
            _profileImageSmall1.OnReloadFuncSource();
            _profileImageSmall2.OnReloadFuncSource();

            base.OnBindingContextChanged();
        }
    }
}
