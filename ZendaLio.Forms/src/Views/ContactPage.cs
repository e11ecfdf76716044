/*
 * Code-built page for a contact. The content view binds to the view model's ContactDataViewModel
 * and the page title to its Title. The toolbar has an add-contact item wired to the content view's
 * own click handler and a close item bound to CloseCommand.
 */
using ZendaLio.Portable.Factories;
using ZendaLio.Portable.Services;
using ZendaLio.Portable.ViewModels;
using Xamarin.CommunityToolkit.Markup;
using Xamarin.Forms;
using GeneralStrings = ZendaLio.Portable.Localisation.General;

namespace ZendaLio.Forms.Views
{
    /// <summary>
    /// A person's contact card (shown modally): the contact view over the view model's contact
    /// data, a button that adds it to the phone's contacts, and a close button.
    /// </summary>
    public sealed class ContactPage : BaseContentPage
    {
        readonly IChangeableCommandFactory _commandFactory;

        ContactContentView _contactContentView;

        ContactViewModel ViewModel => BindingContext as ContactViewModel;

        public ContactPage(IChangeableCommandFactory commandFactory, ILocalisationService localisationService)
        {
            _commandFactory = commandFactory;

            // Build must run first because it assigns _contactContentView, whose handler the
            // add-contact toolbar item needs next.
            Build();

            this.Bind(TitleProperty, nameof(ContactViewModel.Title));
            var addContact = new ToolbarItem { Text = localisationService.Get(GeneralStrings.AddContact) };
            addContact.Clicked += _contactContentView.AddContactButton_Clicked;
            ToolbarItems.Add(addContact);
            ToolbarItems.Add(new ToolbarItem { IconImageSource = "closeBlack.png" }
                .Bind(MenuItem.CommandProperty, nameof(ContactViewModel.CloseCommand)));
        }

        /// <summary>
        /// Assign hands the created view back through the out field, which is how the constructor
        /// reaches its click handler.
        /// </summary>
        void Build() => Content = new ScrollView
        {
            Content = new ContactContentView(_commandFactory)
                .Bind(BindingContextProperty, nameof(ContactViewModel.ContactDataViewModel))
                .Assign(out _contactContentView)
        };

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // The contact is loaded through the view model on each appearance.
            ViewModel?.LoadContactCommand.Execute(null);
        }
    }
}
