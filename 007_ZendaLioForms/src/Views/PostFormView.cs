using System.ComponentModel;
using System.Linq;
using ZendaLio.Portable.Models;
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
        PostFormViewModel _watchedViewModel;

        PostFormViewModel ViewModel => BindingContext as PostFormViewModel;

        public void Appearing()
        {
            if (ViewModel?.FormContent == null)
            {
                ViewModel?.AppearingCommand.Execute(null);
            }
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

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

            foreach (var elementViewModel in ViewModel?.ViewModels ?? Enumerable.Empty<IFormElementViewModel<IFormElementModel>>())
            {
                var element = ViewModel.FormContent.Elements.FirstOrDefault(e => e.Id == elementViewModel.FormElementId);
                form.Children.Add(ElementView(elementViewModel, element)
                    .Bind(IsVisibleProperty, nameof(FormElementBaseViewModel.IsVisible))
                    .Bind(IsEnabledProperty, nameof(FormElementBaseViewModel.IsEnabled))
                    .Invoke(view => view.BindingContext = elementViewModel));
            }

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
                default:
                    return new ImageSelectionElement()
                        .Bind(ImageSelectionElement.FileButtonTextProperty, nameof(ImageSelectionElementViewModel.FileButtonText))
                        .Bind(ImageSelectionElement.AddCommandProperty, nameof(ImageSelectionElementViewModel.AddFileCommand))
                        .Bind(ImageSelectionElement.DiscardCommandProperty, nameof(ImageSelectionElementViewModel.DiscardCommand))
                        .Bind(ImageSelectionElement.ItemsSourceProperty, "MediaFiles.Value", BindingMode.OneWay)
                        .Bind(ImageSelectionElement.ErrorProperty, "MediaFiles.Error")
                        .Bind(ImageSelectionElement.MaxFileCountProperty, nameof(ImageSelectionElementViewModel.MaxFileCount))
                        .Bind(ImageSelectionElement.AddFileButtonVisibilityProperty, nameof(ImageSelectionElementViewModel.AddButtonVisibility))
                        .Bind(ImageSelectionElement.SelectedImageContainerVisibilityProperty, nameof(ImageSelectionElementViewModel.SelectedMediaContainerVisibility));
            }
        }
    }
}
