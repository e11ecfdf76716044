/*
 * Renders one notification row as a rounded, shadowed card whose inner layout comes from
 * subclasses through the abstract bounds and content methods. The constructor builds the card
 * once. Subclasses place the label, icon and date properties into the AbsoluteLayout, and reading
 * each property stores the control it creates in a field. When the binding context changes, the
 * view fills those controls from the new view model, wires the tap to its navigation command and
 * colours the card by read state. It listens to the bound model's PropertyChanged so a change of
 * Read recolours the card, and it detaches from the previous model on each rebind.
 */
using System.ComponentModel;
using ZendaLio.Portable.Models;
using ZendaLio.Portable.ViewModels;
using ZendaLio.Portable.Models.Notification;
using ZendaLio.Portable.ViewModels.Notification;
using ZendaLio.Forms.Resources;
using Xamarin.Forms;
using Xamarin.Forms.Markup;
using static ZendaLio.Forms.Views.FluentLayoutHelpers;
using Image = Xamarin.Forms.Image;

namespace ZendaLio.Forms.Views
{
    public abstract class NotificationView : ContentView
    {
        /// <summary>
        /// Build runs here in the base constructor, so subclass overrides of GetFrameContent and
        /// the bounds methods execute before any subclass constructor body.
        /// </summary>
        protected NotificationView()
        {
            Build();
        }

        protected Label _displayTextLabel;

        protected Image _notificationTypeIcon;

        protected Label _friendlyDateLabel;

        protected Frame _rootView;

        protected TapGestureRecognizer _tapped;

        /// <summary>
        /// Font family given to each FontImageSource built on rebind, and it must contain the
        /// glyphs returned by NotificationTypeToIconGlyph.
        /// </summary>
        protected string _iconfont;

        /// <summary>
        /// The model currently subscribed to, kept so the handler can be removed from it on the
        /// next context change; without this an old model would keep recolouring this view.
        /// </summary>
        NotificationGroupingViewModel _previousViewModel;

        protected abstract Rectangle GetNotificationTypeIconBounds();

        protected abstract Rectangle GetFriendlyDateLabelBounds();

        protected abstract Rectangle GetLabelBounds();

        protected abstract Thickness GetLabelMargins();

        protected abstract AbsoluteLayout GetFrameContent();

        protected NotificationGroupingViewModel ViewModel => BindingContext as NotificationGroupingViewModel;

        void Build()
        {
            // The frame content comes from the subclass with a 15 by 17 inner margin, and the tap
            // recognizer is stored in _tapped so its command can be set on bind. The card starts
            // on TextBackgroundColor until UpdateFrameBackgroundColor replaces it.
            Content = new Frame
            {
                HeightRequest = 94,
                CornerRadius = 7,
                HasShadow = false,
                Content = GetFrameContent().Margin(15, 17)
            }
            .SetDynamicResourceFluent(Frame.BackgroundColorProperty, "TextBackgroundColor")
            .Assign(out _rootView)
            .Margin(20, 7)
            .Padding(0)
            .TapGesture(g => g.Assign(out _tapped))
            .FrameShadows();
        }

        /// <summary>
        /// Each read builds a new label and overwrites _displayTextLabel, so GetFrameContent should
        /// read it exactly once, because rebinding writes to whichever label was assigned last.
        /// Only the width from GetLabelBounds is proportional, so a width of 1 fills the layout.
        /// </summary>
        protected Label DisplayTextLabel => 
            new Label
            {
                LineBreakMode = LineBreakMode.TailTruncation,
                Style = Styles.CommentBody,
                MaxLines = 2
            }
            .Assign(out _displayTextLabel)
            .AbsoluteBounds(GetLabelBounds())
            .AbsoluteFlags(AbsoluteLayoutFlags.WidthProportional)
            .Margin(GetLabelMargins());

        protected Image NotificationTypeIcon => 
            new Image()
            .Assign(out _notificationTypeIcon)
            .AbsoluteBounds(GetNotificationTypeIconBounds());

        protected Label FriendlyDateLabel =>
            new Label
            {
                Style = Styles.CommentMetaTextLabel
            }
            .Assign(out _friendlyDateLabel)
            .AbsoluteBounds(GetFriendlyDateLabelBounds());

        protected override void OnBindingContextChanged()
        {
            // Unsubscribe first so a reused view does not react to Read changes of a model it no
            // longer shows.
            if (_previousViewModel != null)
            {
                _previousViewModel.PropertyChanged -= ViewModel_PropertyChanged;
            }

            var viewModel = ViewModel;

            // With a null context the controls keep their previous contents, and only the
            // subscription is dropped.
            if (viewModel != null)
            {
                viewModel.PropertyChanged += ViewModel_PropertyChanged;

                // Both the glyph and its hex colour string come from the type maps below.
                _notificationTypeIcon.Source = new FontImageSource
                {
                    FontFamily = _iconfont,
                    Size = 12,
                    Glyph = NotificationTypeToIconGlyph(viewModel.Type),
                    Color = Color.FromHex(NotificationTypeToIconColor(viewModel.Type))
                };

                _displayTextLabel.Text = viewModel.DisplayText;
                _friendlyDateLabel.Text = viewModel.FriendlyDate;

                _tapped.Command = viewModel.NavigateForNotificationCommand;
                // The command receives the bound model itself as its parameter.
                _tapped.CommandParameter = viewModel;

                UpdateFrameBackgroundColor(viewModel);
            }

            _previousViewModel = viewModel;

            base.OnBindingContextChanged();
        }

        private void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only Read is applied after binding; changes to text or date are not shown until the
            // next rebind.
            if(e.PropertyName == nameof(NotificationGroupingViewModel.Read))
            {
                UpdateFrameBackgroundColor(sender as NotificationGroupingViewModel);
            }
        }

        private void UpdateFrameBackgroundColor(NotificationGroupingViewModel viewModel)
        {
            // Using a dynamic resource lets the colour follow resource dictionary changes; for
            // example, a model with Read true uses NotificationReadColor.
            var bgName = viewModel.Read ? "NotificationReadColor" : "NotificationUnreadColor";
            _rootView.SetDynamicResourceFluent(VisualElement.BackgroundColorProperty, bgName);
        }

        private string NotificationTypeToIconColor(NotificationType type)
        {
            switch(type)
            {
                case NotificationType.Comment:
                    return ThriveIconColors.SocialComment;
                case NotificationType.CommentLike:
                    return ThriveIconColors.SocialLike;
                case NotificationType.AcknowledgementCompetition:
                    return ThriveIconColors.Competition;
                case NotificationType.AcknowledgementCompliance:
                    return ThriveIconColors.Compliance;
                case NotificationType.AcknowledgementEvent:
                    return ThriveIconColors.Event;
                case NotificationType.UserGeneratedContent:
                    return ThriveIconColors.Ugc;
                case NotificationType.CommentAtMention:
                    return ThriveIconColors.Mentions;
            }
            // Any type without a case falls back to the comment colour, matching the glyph
            // fallback below.
            return ThriveIconColors.SocialComment;
        }

        private string NotificationTypeToIconGlyph(NotificationType type)
        {
            switch(type)
            {
                case NotificationType.Comment:
                    return "\uE807";
                case NotificationType.CommentLike:
                    return "\uE802";
                case NotificationType.AcknowledgementCompetition:
                    return "\uE806";
                case NotificationType.AcknowledgementCompliance:
                    return "\uE805";
                case NotificationType.AcknowledgementEvent:
                    return "\uE804";
                case NotificationType.UserGeneratedContent:
                    return "\uE800";
                case NotificationType.CommentAtMention:
                    return "\uE801";
            }
            // Unlisted types reuse the Comment glyph, so every notification still gets an icon.
            return "\uE807";
        }
    }
}
