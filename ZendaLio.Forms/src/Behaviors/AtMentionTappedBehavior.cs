/*
 * Splits a label that holds one span into plain spans and bold, tappable mention spans. The
 * mentions come from the SocialCommentViewModel bound to the label. Attaching subscribes to the
 * label's changes and splits at once. A change to the formatted text or the binding context splits
 * again, and detaching unsubscribes. Every new span copies the look of the original single span.
 */
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using Xamarin.Forms;
using ZendaLio.Portable.ViewModels.Social;

namespace ZendaLio.Forms.Behaviors
{
    /// <summary>
    /// Splits a comment label's text into spans at the comment's @mentions and makes each mention
    /// span run Command with the mentioned user when tapped.
    /// </summary>
    public class AtMentionTappedBehavior : Behavior<Label>
    {
        public static readonly BindableProperty CommandProperty =
            BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(AtMentionTappedBehavior));

        Label _label;
        /// <summary>
        /// True only while the spans are being swapped, so the change notices raised by the swap do
        /// not start a nested split.
        /// </summary>
        bool _splitting;

        public ICommand Command
        {
            get => (ICommand)GetValue(CommandProperty);
            set => SetValue(CommandProperty, value);
        }

        protected override void OnAttachedTo(Label bindable)
        {
            base.OnAttachedTo(bindable);
            _label = bindable;
            bindable.PropertyChanged += OnLabelPropertyChanged;
            SplitMentions();
        }

        protected override void OnDetachingFrom(Label bindable)
        {
            bindable.PropertyChanged -= OnLabelPropertyChanged;
            _label = null;
            base.OnDetachingFrom(bindable);
        }

        void OnLabelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == Label.FormattedTextProperty.PropertyName || e.PropertyName == BindableObject.BindingContextProperty.PropertyName)
                SplitMentions();
        }

        /// <summary>
        /// Rebuilds the spans of the label's own FormattedString, so its binding stays in place.
        /// </summary>
        void SplitMentions()
        {
            var formattedText = _label?.FormattedText;
            var atMentions = (_label?.BindingContext as SocialCommentViewModel)?.AtMentions;
            var mentions = atMentions?.Mentions;
            // Rebuilding raises FormattedText again; a text already split is left alone.
            if (_splitting || formattedText == null || formattedText.Spans.Count != 1 || mentions == null || !mentions.Any())
                return;

            // The body holds the mention tags; the spans show its text without them, where the
            // mentions' places are counted.
            var text = atMentions.CommentDisplayText;
            var template = formattedText.Spans.FirstOrDefault();
            var spans = new System.Collections.Generic.List<Span>();
            var position = 0;

            // Mentions without a user are dropped, and the rest are taken in text order so that
            // position only moves forward.
            foreach (var mention in mentions.Where(m => m.User != null).OrderBy(m => m.StartIndex))
            {
                var name = mention.DisplayName;
                // A mention is kept only if it starts at or after the end of the previous one and
                // its display name appears at its start index. Example: in "hi Ann and Bo" (length
                // 13), Ann at 3 and Bo at 11 both match, while a mention at 4 would be skipped
                // because 4 is less than 6.
                if (mention.StartIndex < position || mention.StartIndex + name.Length > text.Length || text.Substring(mention.StartIndex, name.Length) != name)
                    continue;

                // The text between mentions becomes a plain span. In the example these are "hi "
                // before Ann and " and " (from 6, length 5) before Bo.
                if (mention.StartIndex > position)
                    spans.Add(CopySpan(template, text.Substring(position, mention.StartIndex - position)));

                var mentionSpan = CopySpan(template, name);
                mentionSpan.FontAttributes = FontAttributes.Bold;
                // Each tap command keeps its own user. Command is read at tap time, so a Command
                // bound later is still used.
                var user = mention.User;
                mentionSpan.GestureRecognizers.Add(new TapGestureRecognizer
                {
                    Command = new Command(() =>
                    {
                        if (Command?.CanExecute(user) == true)
                            Command.Execute(user);
                    })
                });
                spans.Add(mentionSpan);
                position = mention.StartIndex + name.Length;
            }

            // When no mention matched, returning here leaves the label's single span untouched.
            if (spans.Count == 0)
                return;

            // Any trailing text becomes a plain span. In the example, position 13 equals the text
            // length, so none is added.
            if (position < text.Length)
                spans.Add(CopySpan(template, text.Substring(position)));

            _splitting = true;
            formattedText.Spans.Clear();
            foreach (var span in spans)
                formattedText.Spans.Add(span);
            _splitting = false;
        }

        /// <summary>
        /// Each span copies the original's font family, size, color and attributes, so only the
        /// text and, for mentions, the bold style differ.
        /// </summary>
        static Span CopySpan(Span template, string text) => new Span
        {
            Text = text,
            FontFamily = template?.FontFamily,
            FontSize = template?.FontSize ?? Device.GetNamedSize(NamedSize.Default, typeof(Label)),
            TextColor = template?.TextColor ?? Color.Default,
            FontAttributes = template?.FontAttributes ?? FontAttributes.None
        };
    }
}
