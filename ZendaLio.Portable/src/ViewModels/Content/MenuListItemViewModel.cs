/*
 * Holds a menu entry's target URL and whether it is selected, and raises change notifications when
 * either one changes.
 */
namespace ZendaLio.Portable.ViewModels.Content
{
  public class MenuListItemViewModel : BaseViewModel
  {
    private bool _selected;
    private string _url;

    public string Url
    {
      get { return _url; }
      set { SetProperty(ref _url, value); }
    }

    public bool Selected
    {
      get { return _selected; }
      set { SetProperty(ref _selected, value); }
    }
  }
}
