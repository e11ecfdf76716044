/*
 * Renders the comment composition editor on Android, colouring @-mention ranges and keeping the
 * view model's CommentBody in step with the native text. Each native TextChanged event passes the
 * full text, the cursor and the before/after counts to the view model's AtMentions worker. The
 * mention state it returns decides whether to open a mention search, update its filter, or close
 * it and rewrite the text. View-model events push text back through UpdateTextFromString, which
 * rebuilds colour spans from the worker's Mentions list. Every programmatic text change detaches
 * Control_TextChanged first, so the rewrite is not processed again as typing.
 */
using System;
using System.ComponentModel;
using Android.Content;
using Android.Graphics;
using Android.Text;
using Android.Text.Style;
using Android.Widget;
using AndroidX.Core.Content;
using ZendaLio.Forms.Views.Social;
using ZendaLio.Portable;
using static ZendaLio.Portable.Models.AtMentions;
using ZendaLio.Portable.Mentions.States;
using ZendaLio.Portable.ViewModels.Social;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using AView = Android.Views.View;
using Color = Android.Graphics.Color;
using TextChangedEventArgs = Android.Text.TextChangedEventArgs;

[assembly: Xamarin.Forms.ExportRenderer(typeof(ZendaLio.Forms.Views.Social.CommentCompositionEditor), typeof(ZendaLio.Droid.Renderers.CommentCompositionEditorRenderer))]
namespace ZendaLio.Droid.Renderers
{
    public class CommentCompositionEditorRenderer : EditorRenderer
    {
        public CommentCompositionEditorRenderer(Context context) : base(context)
        {
        }

        /// <summary>
        /// Looked up from the context's resources on every access rather than cached, so each use
        /// reads whatever colour the resources resolve to at that moment.
        /// </summary>
        private Color LinkColor => new Color(ContextCompat.GetColor(Context, Resource.Color.comment_composition_main_color));

        private Color PrimaryBodyColor => new Color(ContextCompat.GetColor(Context, Resource.Color.comment_body));

        protected override void OnElementChanged(ElementChangedEventArgs<Editor> e)
        {
            base.OnElementChanged(e);

            // Unhooks the old element's view model and the application theme event, so they stop
            // calling into this renderer and its native control.
            if (e.OldElement != null)
            {
                Control.TextChanged -= Control_TextChanged;
                (e.OldElement.BindingContext as SocialViewModel).OnEditingCommentBodyUpdate -= CommentCompositionEditorRenderer_OnEditingCommentBodyUpdate;
                (e.OldElement.BindingContext as SocialViewModel).OnClosingMentionResultsView -= CommentCompositionEditorRenderer_OnClosingMentionResultsView;
                Application.Current.RequestedThemeChanged -= Current_RequestedThemeChanged;
            }

            if (e.NewElement != null)
            {
                var element = e.NewElement as CommentCompositionEditor;

                // With this flag set, Control_TextChanged asks the element to re-measure whenever
                // the text length changes.
                element.NeedToInvalidate = true;
                Control.SetBackgroundColor(Color.Transparent);
                Control.Hint = element.PlaceholderText;
                Control.SetHintTextColor(element.PlaceholderColor.ToAndroid());
                Control.SetMaxLines(5);
                // The factory hands back the existing editable instead of copying it.
                // SetText(editableText, Editable) in Control_TextChanged therefore keeps the same
                // buffer, along with the spans just added to or removed from it.
                Control.SetEditableFactory(new MyEditableFactory());
                Control.TextChanged += Control_TextChanged;
                Element.Keyboard = Xamarin.Forms.Keyboard.Plain;
                Control.SetTextColor(PrimaryBodyColor);

                (element.BindingContext as SocialViewModel).OnEditingCommentBodyUpdate += CommentCompositionEditorRenderer_OnEditingCommentBodyUpdate;
                (element.BindingContext as SocialViewModel).OnClosingMentionResultsView += CommentCompositionEditorRenderer_OnClosingMentionResultsView;
                Application.Current.RequestedThemeChanged += Current_RequestedThemeChanged;
            }
        }

        /// <summary>
        /// The handler can still run after the native control is gone, so ObjectDisposedException
        /// is swallowed and the colour is left unchanged.
        /// </summary>
        private void Current_RequestedThemeChanged(object sender, AppThemeChangedEventArgs e)
        {
            try
            {
                Control.SetTextColor(PrimaryBodyColor);
            }
            catch (ObjectDisposedException)
            {
            }
        }

        /// <summary>
        /// Asks the worker to force-close any mention left open at the cursor, then shows its
        /// NewText with spans rebuilt. Empty text is skipped, because there is nothing to close.
        /// </summary>
        private void CommentCompositionEditorRenderer_OnClosingMentionResultsView(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(Control.Text))
            {
                int originalBodyLength = Control.Text.Length;
                var mentionResult = (Element.BindingContext as SocialViewModel).AtMentions.ForceCloseOpenMention(Control.Text, Control.SelectionStart, originalBodyLength);

                UpdateTextFromString(mentionResult.NewText);
            }
        }

        /// <summary>
        /// Raised with the new body after a mention has been inserted; a null body is ignored. The
        /// text and spans are applied first, then the worker updates its mention list, then the
        /// element re-measures for the new content.
        /// </summary>
        private void CommentCompositionEditorRenderer_OnEditingCommentBodyUpdate(object sender, string commentBody)
        {
            if (commentBody != null)
            {
                UpdateTextFromString(commentBody);
                (Element.BindingContext as SocialViewModel).AtMentions.UpdateMentionsAfterNewMentionHasBeenAdded();
                (Element as CommentCompositionEditor).CallInvalidateMeasure();
            }
        }

        /// <summary>
        /// Replaces the whole text without Control_TextChanged seeing it. A null string becomes
        /// empty text. A mention is coloured only if the text at its StartIndex still begins with
        /// its DisplayName. Example: in "Hi Ann!" a mention with StartIndex 3, EndIndex 6 and
        /// DisplayName "Ann" gets a span over "Ann", but after the text changes to "Hi Bob!" it
        /// stays uncoloured.
        /// </summary>
        private void UpdateTextFromString(string stringToSet, int? cursorPositionAfterChange = null)
        {
            Control.TextChanged -= Control_TextChanged;

            if (stringToSet == null)
            {
                stringToSet = string.Empty;
            }

            var spannableString = new SpannableStringBuilder(stringToSet);
            (Element.BindingContext as SocialViewModel).AtMentions.Mentions.ForEach((mention) =>
            {
                // The length check comes first so that Substring is never called with a start
                // index beyond the end of the text.
                if (stringToSet.Length > mention.StartIndex && stringToSet.Substring(mention.StartIndex).StartsWith(mention.DisplayName))
                {
                    spannableString.SetSpan(new ForegroundColorSpan(LinkColor), mention.StartIndex, mention.EndIndex, SpanTypes.ExclusiveExclusive);
                }
            });

            Control.SetText(spannableString, TextView.BufferType.Editable);

            // A requested cursor is used only when it is strictly less than the text length;
            // otherwise the cursor goes to the end. Example: with 10 characters, 4 gives 4, while
            // 10 or null gives 10.
            var cursorPosition = cursorPositionAfterChange.HasValue && stringToSet.Length > cursorPositionAfterChange ? cursorPositionAfterChange : Control.EditableText.ToString().Length;
            Control.SetSelection(cursorPosition.Value);
            Control.TextChanged += Control_TextChanged;
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);
            if (e.PropertyName == nameof(CommentCompositionEditor.PlaceholderText))
            {
                Control.Hint = (Element as CommentCompositionEditor).PlaceholderText;
            }
        }

        private void Control_TextChanged(object sender, TextChangedEventArgs e) //We split this up and do not done the SocialViewModel/MentionHelper as our spans rely on Droid.
        {
            var startLocation = e.Start;
            var afterCount = e.AfterCount;
            var beforeCount = e.BeforeCount;
            var cursorPosition = Control.SelectionStart;

            // Equal counts mean a same-length replacement, such as one character swapped for
            // another (1 before, 1 after). Only the body is synced, and no mention handling runs.
            if (beforeCount == afterCount)
            {
                (Element.BindingContext as SocialViewModel).CommentBody = Control.EditableText.ToString();
                return;
            }

            var control = Element as CommentCompositionEditor;

            if (control.NeedToInvalidate)
            {
                control.CallInvalidateMeasure();
            }

            var editableText = Control.EditableText;
            var mentionWorker = (Element.BindingContext as SocialViewModel).AtMentions;

            MentionTextUpdateResult mentionResult = mentionWorker.HandleTextUpdate(editableText.ToString(), cursorPosition, e.BeforeCount, e.AfterCount);

            MentionBaseState state = mentionResult?.CurrentMentionState;

            // The handler stays detached while spans and text are edited here. shouldReenableEvent
            // records whether this method must reattach it, or whether UpdateTextFromString has
            // already done so.
            if (state != null)
            {
                Control.TextChanged -= Control_TextChanged;

                bool shouldReenableEvent = true;
                switch (state.State)
                {
                    // Opens an empty search and colours the single trigger character at
                    // StartIndex. ExclusiveInclusive lets characters typed right after it extend
                    // the colour.
                    case MentionState.Open:
                        (control?.BindingContext as SocialViewModel).OnMentionRequest(string.Empty, cursorPosition);
                        editableText.SetSpan(new ForegroundColorSpan(LinkColor), state.Mention.StartIndex, state.Mention.StartIndex + 1, SpanTypes.ExclusiveInclusive);
                        Control.SetText(editableText, TextView.BufferType.Editable);
                        Control.SetSelection(cursorPosition);
                        break;
                    case MentionState.Search:
                        // The worker extracts the text between the mention's start and the cursor,
                        // and that text becomes the search filter.
                        string mentionSearchFilter = mentionWorker.GetSearchValueBeforeCursorPosition(cursorPosition, state);
                        (control?.BindingContext as SocialViewModel).OnMentionRequest(mentionSearchFilter, cursorPosition);
                        break;
                    case MentionState.Close:
                        (control?.BindingContext as SocialViewModel).OnMentionClose();
                        // Without a Mention, the worker has rewritten the text, so it is reapplied
                        // with its spans. The cursor then goes to UpdatedCursorPosition when that
                        // lies inside the new text, and otherwise stays at the old cursor if that
                        // fits. Example: new length 8 with UpdatedCursorPosition 6 gives 6.
                        if (state.Mention == null)
                        {
                            UpdateTextFromString(mentionResult.NewText, cursorPosition);

                            var updatedCursorFits = mentionWorker.UpdatedCursorPosition != null && mentionResult.NewText.Length > mentionWorker.UpdatedCursorPosition;
                            if (mentionResult.NewText.Length > cursorPosition || updatedCursorFits)
                            {
                                var newCursorLocation = updatedCursorFits ? mentionWorker.UpdatedCursorPosition.Value : cursorPosition;
                                Control.SetSelection(newCursorLocation);
                            }
                            // UpdateTextFromString has already reattached the handler, so
                            // attaching it again here would subscribe it twice.
                            shouldReenableEvent = false;
                        }
                        else
                        {
                            // Strips the colour spans from the mention's start across the number
                            // of characters just inserted, so that text is no longer shown as a
                            // link.
                            var spans = editableText.GetSpans(state.Mention.StartIndex, state.Mention.StartIndex + afterCount, Java.Lang.Class.FromType(typeof(ForegroundColorSpan)));
                            foreach (var span in spans)
                            {
                                editableText.RemoveSpan(span);
                            }

                            Control.SetText(editableText, TextView.BufferType.Editable);
                            Control.SetSelection(cursorPosition);

                        }
                        break;
                }

                if (shouldReenableEvent)
                {
                    Control.TextChanged += Control_TextChanged;
                }
            }

            (Element.BindingContext as SocialViewModel).CommentBody = Control.EditableText.ToString();
        }

        /// <summary>
        /// Reuses any source that is already editable and wraps everything else in a
        /// SpannableStringBuilder, so spans survive SetText.
        /// </summary>
        public class MyEditableFactory : EditableFactory
        {
            public override IEditable NewEditable(Java.Lang.ICharSequence source)
            {
                if (source is IEditable ie)
                    return ie;

                return new SpannableStringBuilder(source);
            }
        }
    }
}
