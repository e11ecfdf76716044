using System;
using Android.Content;
using ZendaLio.Portable.Services;

namespace Platform.Library.Droid.Services
{
    /// <summary>
    /// Opens the mail app with a new message to the recipient; the user writes and sends it there.
    /// </summary>
    public class EmailService : IEmailService
    {
        IPlatformService _platformService;
        public EmailService(
            IPlatformService platformService)
        {
            _platformService = platformService;
        }

        public void ComposeEmail(string recipient)
        {
            try
            {
                Intent intent = new Intent(Intent.ActionSendto, Android.Net.Uri.Parse("mailto:" + recipient));
                // Without a mail app there is nothing to open, and the caller gets no signal.
                _platformService.GetCurrentActivity().StartActivity(intent);
            }
            catch (Exception)
            {

            }
        }
    }
}
