/*
 * An empty sealed view model carrying only what BaseViewModel provides.
 */
using ZendaLio.Portable.Localisation;
using ZendaLio.Portable.Models;
using ZendaLio.Portable.NavParams;
using ZendaLio.Portable.Presentation;

namespace ZendaLio.Portable.ViewModels
{
	public sealed class LoadingViewModel : BaseViewModel
	{
		public LoadingViewModel()
		{
		}
	}
}
