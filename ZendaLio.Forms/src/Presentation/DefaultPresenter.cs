/*
 * Presents pages just as PushNavigationPresenter does, with no overrides of its own.
 */
using ZendaLio.Portable.Services;

namespace ZendaLio.Forms.Presentation
{
    public class DefaultPresenter : PushNavigationPresenter
    {
        public DefaultPresenter(IBackgroundAudioService backgroundAudioService)
            : base(backgroundAudioService)
        {
        }
    }
}
