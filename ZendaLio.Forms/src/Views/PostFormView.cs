/*
 * Builds a form from a PostFormViewModel once its FormContent arrives. Appearing asks for the form
 * only while FormContent is null, this view watches the view model's property changes, and each
 * change of FormContent rebuilds the whole view on the main thread. Each element view model gets a
 * view chosen by its type, which is bound to that element view model for its value, visibility,
 * enabled state and error. The form's spinner, upload status and submit button follow below the
 * elements.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using ZendaLio.Portable.Models;
using ZendaLio.Portable.Models.FormElements.Common;
using ZendaLio.Portable.ViewModels;
using ZendaLio.Portable.ViewModels.FormElements;
using Xamarin.CommunityToolkit.Markup;
using Xamarin.Forms;

namespace ZendaLio.Forms.Views
{
    /// <summary>
    /// A post form of the app's own, over its view model: each element in its view, with the
    /// element's error under it, then the submit button and the progress of the post. The form
    /// loads when it first appears, and its view is built once it is in.
    /// </summary>
    public sealed class PostFormView : ContentView
    {
        /// <summary>
        /// The view model whose PropertyChanged this view handles, kept so the handler can be
        /// removed from it when the binding context changes; otherwise an old view model would go
        /// on rebuilding this view.
        /// </summary>
        PostFormViewModel _watchedViewModel;

        PostFormViewModel ViewModel => BindingContext as PostFormViewModel;

        public void Appearing()
        {
            // The form is asked for only while FormContent is null; once it is loaded, later
            // appearances do nothing.
            if (ViewModel?.FormContent == null)
            {
                ViewModel?.AppearingCommand.Execute(null);
            }
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            // The handler is removed from the previous view model before the new one is taken, so
            // at most one view model is watched; a context that is not a PostFormViewModel leaves
            // none watched.
            if (_watchedViewModel != null)
            {
                _watchedViewModel.PropertyChanged -= ViewModel_PropertyChanged;
            }

            _watchedViewModel = ViewModel;

            if (_watchedViewModel != null)
            {
                _watchedViewModel.PropertyChanged += ViewModel_PropertyChanged;
            }
        }

        void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(PostFormViewModel.FormContent))
            {
                // Building happens on the main thread because views must be created and set there,
                // whichever thread raised the change; every FormContent change discards the old
                // view and builds a new one.
                Device.BeginInvokeOnMainThread(Build);
            }
        }

        void Build()
        {
            var form = new StackLayout
            {
                Padding = new Thickness(Styles.HorizontalMargin, Styles.GeneralPadding),
                Spacing = Styles.GeneralPadding * 2
            };

            // With no view model the loop runs over nothing, which leaves just the spinner, the
            // status and the submit button.
            foreach (var elementViewModel in ViewModel?.ViewModels ?? Enumerable.Empty<IFormElementViewModel<IFormElementModel>>())
            {
                // The element model is looked up by id only for its placeholder; when none
                // matches, element is null and the view gets no placeholder.
                var element = ViewModel.FormContent.Elements.FirstOrDefault(e => e.Id == elementViewModel.FormElementId);
                // Visibility and enabled state bind to the element's view model, which is made the
                // view's binding context here after the Bind calls; the bindings resolve once it
                // is set.
                form.Children.Add(ElementView(elementViewModel, element)
                    .Bind(IsVisibleProperty, nameof(FormElementBaseViewModel.IsVisible))
                    .Bind(IsEnabledProperty, nameof(FormElementBaseViewModel.IsEnabled))
                    .Invoke(view => view.BindingContext = elementViewModel));
            }

            // These three bind against the form's own view model, inherited from this view's
            // binding context, unlike the element views above.
            form.Children.Add(new ActivityIndicator()
                .Bind(ActivityIndicator.IsRunningProperty, nameof(PostFormViewModel.ShowSpinner))
                .Bind(IsVisibleProperty, nameof(PostFormViewModel.ShowSpinner)));
            form.Children.Add(new Label()
                .Bind(Label.TextProperty, nameof(PostFormViewModel.UploadStatusDescription))
                .Bind(IsVisibleProperty, nameof(PostFormViewModel.ShowFileUpload)));
            form.Children.Add(new Button { Style = Styles.RoundedButton }
                .Bind(Button.TextProperty, nameof(PostFormViewModel.SubmitButtonText))
                .BindCommand(nameof(PostFormViewModel.PostFormCommand)));

            Content = new ScrollView { Content = form };
        }

        /// <summary>
        /// The view of an element's kind, bound to its value and its error.
        /// </summary>
        static View ElementView(IFormElementViewModel<IFormElementModel> viewModel, FormElement element)
        {
            // Dispatch is by the element view model's runtime type. The first matching case wins,
            // and any type not listed falls through to the image selection element.
            switch (viewModel)
            {
                case IconEntryViewModel _:
                    return new IconEntry { Placeholder = element?.Placeholder }
                        .Bind(IconEntry.LabelTextProperty, nameof(IconEntryViewModel.Title))
                        .Bind(IconEntry.TextProperty, "TextValue.Value", BindingMode.TwoWay)
                        .Bind(IconEntry.ErrorProperty, "TextValue.Error");
                case IconEditorViewModel _:
                    return new IconEditor { Placeholder = element?.Placeholder }
                        .Bind(IconEditor.LabelTextProperty, nameof(IconEditorViewModel.Title))
                        .Bind(IconEditor.TextProperty, "TextValue.Value", BindingMode.TwoWay)
                        .Bind(IconEditor.ErrorProperty, "TextValue.Error");
                case CheckboxViewModel _:
                    return new IconCheckbox()
                        .Bind(IconCheckbox.LabelTextProperty, nameof(CheckboxViewModel.Title))
                        .Bind(IconCheckbox.TitleProperty, nameof(CheckboxViewModel.Placeholder))
                        .Bind(IconCheckbox.CheckedProperty, "Checked.Value", BindingMode.TwoWay)
                        .Bind(IconCheckbox.ErrorProperty, "Checked.Error");
                case IconPickerViewModel _:
                    // Options show by their Label, and the choice is kept by index in both
                    // directions, so a change on either side moves the other.
                    return Field(new BorderlessPicker { Title = element?.Placeholder, ItemDisplayBinding = new Binding(nameof(Option.Label)) }
                        .Bind(Picker.ItemsSourceProperty, nameof(IconPickerViewModel.Options))
                        .Bind(Picker.SelectedIndexProperty, nameof(IconPickerViewModel.SelectedIndex), BindingMode.TwoWay), "SelectedItem.Error");
                case SingleOptionViewModel single:
                    // One radio button an option, in one group; the one checked is the chosen option.
                    var options = new StackLayout { Spacing = 0 };
                    // The group name includes the element id so that two option elements do not
                    // uncheck each other's buttons; for example, element 7 gives the group
                    // option7.
                    RadioButtonGroup.SetGroupName(options, $"option{viewModel.FormElementId}");
                    BindableLayout.SetItemTemplate(options, new DataTemplate(() => new RadioButton()
                        .Bind(RadioButton.ContentProperty, nameof(Option.Label))
                        .Bind(RadioButton.ValueProperty, nameof(Option.Value))
                        .Invoke(radio => radio.CheckedChanged += (_, e) =>
                        {
                            // Only a button turning checked writes the choice; the one turning
                            // unchecked in the same change is ignored, so this handler never
                            // clears the selection.
                            if (e.Value)
                                single.SelectedItem.Value = radio.BindingContext as Option;
                        })));
                    return Field(options.Bind(BindableLayout.ItemsSourceProperty, nameof(SingleOptionViewModel.Options)), "SelectedItem.Error");
                case OrgUserSearchViewModel users:
                    // The results list is made visible before each search by setting
                    // ResultsCollectionViewVisible on the search view model, which the list's
                    // IsVisible binds to.
                    return SearchField(element, users.QueryChangedCommand, users.ItemTappedCommand, () => users.ResultsCollectionViewVisible = true);
                case OrgTeamSearchViewModel teams:
                    return SearchField(element, teams.QueryChangedCommand, teams.ItemTappedCommand, () => teams.ResultsCollectionViewVisible = true);
                case VideoSelectionElementViewModel _:
                    return SelectionElement(new MediaSelectionElement<VideoTemplateView>());
                case FileSelectionElementViewModel _:
                    return SelectionElement(new MediaSelectionElement<FileTemplateView>());
                default:
                    return SelectionElement(new ImageSelectionElement());
            }
        }

        /// <summary>
        /// A field of the form: its title, the view that takes its value, and its error under it.
        /// </summary>
        static View Field(View input, string errorPath) => new StackLayout
        {
            Spacing = 2,
            Children =
            {
                new Label { FontFamily = Styles.Lato, FontSize = Styles.SmallFontSize }
                    .Bind(Label.TextProperty, nameof(FormElementBaseViewModel.Title)),
                input,
                new ErrorBannerView { ShowFieldIndicator = true, Margin = new Thickness(0, 7, 0, 0) }
                    .Bind(ErrorBannerView.TextProperty, errorPath)
                    .Bind(IsVisibleProperty, errorPath, convert: (string error) => !string.IsNullOrEmpty(error))
            }
        };

        /// <summary>
        /// A people or team search: typing in its box searches and shows the results under it; a
        /// tap on one chooses it, whose name the box then holds, and hides them.
        /// </summary>
        static View SearchField(FormElement element, ICommand queryChanged, ICommand itemTapped, Action showResults)
        {
            // Set while the box is filled in from a tapped result, so that change neither shows
            // the results nor starts a new search.
            var choosing = false;
            var box = new Entry { Placeholder = element?.Placeholder };
            box.TextChanged += (_, e) =>
            {
                if (choosing)
                    return;
                showResults();
                // Each change runs a search with the whole new text, including the empty text when
                // the box is cleared.
                queryChanged.Execute(e.NewTextValue);
            };
            var results = new ListView { ItemTemplate = new DataTemplate(() => new TextCell().Bind(TextCell.TextProperty, nameof(ISearchResult.DisplayName))) }
                .Bind(ListView.ItemsSourceProperty, "ItemViewModels")
                .Bind(IsVisibleProperty, "ResultsCollectionViewVisible");
            results.ItemTapped += (_, e) =>
            {
                choosing = true;
                // The box shows the chosen name before the command runs; a tapped item that is not
                // an ISearchResult sets the box text to null.
                box.Text = (e.Item as ISearchResult)?.DisplayName;
                choosing = false;
                itemTapped.Execute(e.Item);
            };
            // The results list binds ItemViewModels and ResultsCollectionViewVisible by string
            // path against the element's view model, so both the people and the team search view
            // models are read through those names.
            return Field(new StackLayout { Spacing = 0, Children = { box, results } }, "SelectedItem.Error");
        }

        /// <summary>
        /// The file field of pictures, videos or files, bound to the files picked and their error.
        /// </summary>
        static View SelectionElement<TTemplateView>(BaseSelectionElement<TTemplateView> view) where TTemplateView : BaseTemplateView
            => view.Bind(BaseSelectionElement<TTemplateView>.FileButtonTextProperty, nameof(BaseItemSelectionElementViewModel.FileButtonText))
                .Bind(BaseSelectionElement<TTemplateView>.AddCommandProperty, nameof(BaseItemSelectionElementViewModel.AddFileCommand))
                .Bind(BaseSelectionElement<TTemplateView>.DiscardCommandProperty, nameof(BaseItemSelectionElementViewModel.DiscardCommand))
                .Bind(BaseSelectionElement<TTemplateView>.ItemsSourceProperty, "MediaFiles.Value", BindingMode.OneWay)
                .Bind(BaseSelectionElement<TTemplateView>.ErrorProperty, "MediaFiles.Error")
                .Bind(BaseSelectionElement<TTemplateView>.MaxFileCountProperty, nameof(BaseItemSelectionElementViewModel.MaxFileCount))
                .Bind(BaseSelectionElement<TTemplateView>.AddFileButtonVisibilityProperty, nameof(BaseItemSelectionElementViewModel.AddButtonVisibility))
                .Bind(BaseSelectionElement<TTemplateView>.SelectedImageContainerVisibilityProperty, nameof(BaseItemSelectionElementViewModel.SelectedMediaContainerVisibility));
    }
}
