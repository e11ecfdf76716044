using ZendaLio.Portable.Factories;
using ZendaLio.Portable.ViewModels;
using Xamarin.CommunityToolkit.Markup;
using Xamarin.Forms;

namespace ZendaLio.Forms.Views
{
    /// <summary>
    /// A person's contact card (shown modally): the contact view over the view model's contact
    /// data, and a close button.
    /// </summary>
    public sealed class ContactPage : BaseContentPage
    {
        readonly IChangeableCommandFactory _commandFactory;

        ContactViewModel ViewModel => BindingContext as ContactViewModel;

        public ContactPage(IChangeableCommandFactory commandFactory)
        {
            _commandFactory = commandFactory;

            Build();

            this.Bind(TitleProperty, nameof(ContactViewModel.Title));
            ToolbarItems.Add(new ToolbarItem { IconImageSource = "closeBlack.png" }
                .Bind(MenuItem.CommandProperty, nameof(ContactViewModel.CloseCommand)));
        }

        void Build() => Content = new ScrollView
        {
            Content = new ContactContentView(_commandFactory)
                .Bind(BindingContextProperty, nameof(ContactViewModel.ContactDataViewModel))
        };

        protected override void OnAppearing()
        {
            base.OnAppearing();

            ViewModel?.LoadContactCommand.Execute(null);
        }
    }
}
