/*
 * Holds the display state of one item in a content list: its position, the date shown, icons and
 * gradients, acknowledgements, the content type and a preview of child items. Property setters
 * raise change notifications for the derived flags that read them, so bound views refresh without
 * extra calls. The content type also sets a file flag and chooses the localised action prompt, and
 * the date is turned into friendly text through the injected localisation store. Items compare by
 * value over a fixed set of display properties, and the hash code covers the same properties in
 * the same order.
 */
using ZendaLio.Portable.Localisation;
using ZendaLio.Portable.Extensions;
using ZendaLio.Portable.Models;
using ZendaLio.Portable.Models.Acknowledgements;
using ZendaLio.Portable.Services;

using System;
using System.Linq;
using System.Windows.Input;

namespace ZendaLio.Portable.ViewModels.Content
{
  using General = ZendaLio.Portable.Localisation.General;
  public class ListItemViewModel : BaseViewModel, IListItemViewModel
  {
    /// <summary>
    /// Marks every preview child item as cleaned up. Nothing happens when there is no preview view
    /// model or it has no items.
    /// </summary>
    public void Cleanup()
    {
      var viewModels = ContentPreviewItemsViewModel;
      if (viewModels != null && viewModels.ItemViewModels?.Any() == true)
      {
        foreach (var itemViewModel in ContentPreviewItemsViewModel.ItemViewModels)
        {
          itemViewModel.IsCleanedUp = true;
        }
      }
    }

    /// <summary>
    /// Returns the item itself, so a binding can take the whole item as its value; the position
    /// setters raise a change on it to make such bindings re-evaluate.
    /// </summary>
    public ListItemViewModel Self => this;
    
    private bool _isFirstItem;

    public bool IsFirstItem
    {
      get { return _isFirstItem; }
      // Besides its own change, this raises a change on Self so that bindings on the whole item
      // see the new position.
      set { SetProperty(ref _isFirstItem, value); OnPropertyChanged(nameof(Self)); }
    }

    private bool _isLastItem;

    public bool IsLastItem
    {
      get { return _isLastItem; }
      set { SetProperty(ref _isLastItem, value); OnPropertyChanged(nameof(Self)); }
    }

    private string _contentUrl;
    public string ContentUrl
    {
      get { return _contentUrl; }
      set { SetProperty(ref _contentUrl, value); }
    }

    private ImageViewModel _featuredImage;

    public ImageViewModel FeaturedImage
    {
      get { return _featuredImage; }
      set { SetProperty(ref _featuredImage, value); }
    }

    private DisplayDateType _displayDateType;
    public DisplayDateType DisplayDateType
    {
      get { return _displayDateType; }
      // Setting ShowNone makes ShouldDisplayDate false; the two derived flags that depend on this
      // value are notified here.
      set
      {
        SetProperty(ref _displayDateType, value);
        OnPropertyChanged(nameof(ShouldDisplayDate));
        OnPropertyChanged(nameof(ShouldDisplayDateOrIcons));
      }
    }

    private bool _displayIcons;
    public bool DisplayIcons
    {
      get { return _displayIcons; }
      // Both ShouldDisplayDateOrIcons and DisplayGradientsAndIcons read this flag, so both are
      // notified.
      set
      {
        SetProperty(ref _displayIcons, value);
        OnPropertyChanged(nameof(ShouldDisplayDateOrIcons));
        OnPropertyChanged(nameof(DisplayGradientsAndIcons));
      }
    }

    private bool _displayGradients;

    public bool DisplayGradients
    {
      get { return _displayGradients; }
      set { SetProperty(ref _displayGradients, value); OnPropertyChanged(nameof(DisplayGradientsAndIcons)); }
    }

    private bool _acknowledgementsEnable;
    public bool AcknowledgementsEnable
    {
      get { return _acknowledgementsEnable; }
      set { SetProperty(ref _acknowledgementsEnable, value); }
    }

    private AcknowledgementType _acknowledgementType;
    public AcknowledgementType AcknowledgementsType
    {
      get { return _acknowledgementType; }
      set { SetProperty(ref _acknowledgementType, value); }
    }

    private ContentType _itemContentType;
    public ContentType ItemContentType
    {
      get { return _itemContentType; }
      // Keeps IsFileContentType in step with the type, so File gives true and any other type, such
      // as Video, gives false.
      set { SetProperty(ref _itemContentType, value); IsFileContentType = value == ContentType.File; }
    }
    
    private bool _isFileContentType;
    public bool IsFileContentType
    {
      get { return _isFileContentType; }
      set { SetProperty(ref _isFileContentType, value); }
    }

    /// <summary>
    /// Recomputed on every read from ItemContentType.
    /// </summary>
    public string LayoutPrompt => GetLayoutPrompt();
    private string _friendlyDate;

    public string FriendlyDate
    {
      get { return _friendlyDate; }
      set { SetProperty(ref _friendlyDate, value); }
    }

    private DateTimeOffset? _dateDisplayed;

    public DateTimeOffset? DateDisplayed
    {
      get { return _dateDisplayed; }
      // FriendlyDate is derived on every assignment, null included, by passing the raw value to
      // the localisation store.
      set { SetProperty(ref _dateDisplayed, value); FriendlyDate = _localisationStore.GetFriendlyDate(value); }
    }

    private LayoutType _layout;

    public LayoutType Layout
    {
      get { return _layout; }
      set { SetProperty(ref _layout, value); }
    }

    public ICommand HandleTappedCommand{ get; set; }
    private readonly ILocalisationStore _localisationStore;

    /// <summary>
    /// The store is used by the DateDisplayed setter and by GetLayoutPrompt, so it must be set
    /// before either one runs.
    /// </summary>
    public ListItemViewModel(ILocalisationStore localisationStore)
    {
      _localisationStore = localisationStore;
    }

    private int _index;

    public int Index
    {
      get { return _index; }
      set { SetProperty(ref _index, value); }
    }


    private bool _heroEnabled;

    public bool HeroEnabled
    {
      get { return _heroEnabled; }
      set { SetProperty(ref _heroEnabled, value); }
    }

    private ContentPreviewItemsViewModel _contentPreviewItemsViewModel;
    public ContentPreviewItemsViewModel ContentPreviewItemsViewModel
    {
      get { return _contentPreviewItemsViewModel; }
      set { SetProperty(ref _contentPreviewItemsViewModel, value); }
    }

    public bool ShouldDisplayDate => DisplayDateType != DisplayDateType.ShowNone;

    /// <summary>
    /// True when a date type other than ShowNone is set or when icons are enabled.
    /// </summary>
    public bool ShouldDisplayDateOrIcons => ShouldDisplayDate || DisplayIcons;

    public bool DisplayGradientsAndIcons => DisplayGradients && DisplayIcons;

    /// <summary>
    /// True only for a List item shown in a carousel hero.
    /// </summary>
    public bool IsListCarousel => HeroType == HeroType.Carousel && ItemContentType == ContentType.List;

    private HeroType _heroType;
    public HeroType HeroType
    {
      get { return _heroType; }
      set { SetProperty(ref _heroType, value); }
    }

    /// <summary>
    /// Maps the content type to a localised action text; Video, for example, gives the WatchVideo
    /// text. Error and any type not listed give null.
    /// </summary>
    private string GetLayoutPrompt()
    {

      switch (ItemContentType)
      {
        case ContentType.List:
          return _localisationStore.Get(General.ViewList);
        case ContentType.Page:
          return _localisationStore.Get(General.ViewPost);
        case ContentType.Web:
          return _localisationStore.Get(General.ViewWebpage);
        case ContentType.Image:
          return _localisationStore.Get(General.ViewImage);
        case ContentType.Video:
          return _localisationStore.Get(General.WatchVideo);
        case ContentType.File:
          return _localisationStore.Get(General.OpenDocument);
        case ContentType.Contact:
          return _localisationStore.Get(General.ViewContact);
        case ContentType.Rss:
          return _localisationStore.Get(General.ViewRss);
        case ContentType.Audio:
          return _localisationStore.Get(General.PlayAudio);
        case ContentType.Error:
        default:
          return null;
      }
    }

    /// <summary>
    /// Returns false for null or for objects that are not list items; otherwise it compares by
    /// value through the typed overload.
    /// </summary>
    public override bool Equals(object obj)
    {
      if (obj == null)
      {
        return false;
      }

      ListItemViewModel other = obj as ListItemViewModel;

      if (other == null)
      {
        return false;
      }

      return Equals(other);
    }

    /// <summary>
    /// Compares the display properties one by one, including derived flags such as
    /// ShouldDisplayDate. Identity fields like Index and the preview items are left out, so two
    /// different items with the same display state are equal.
    /// </summary>
    public bool Equals(ListItemViewModel viewModel)
    {
      return viewModel.Title == Title
             && viewModel.ItemContentType == ItemContentType
             && viewModel.DateDisplayed == DateDisplayed
             && viewModel.AcknowledgementsEnable == AcknowledgementsEnable
             && viewModel.AcknowledgementsType == AcknowledgementsType
             && viewModel.ContentUrl == ContentUrl
             && viewModel.DateDisplayed == DateDisplayed
             && viewModel.DisplayDateType == DisplayDateType
             && viewModel.DisplayGradients == DisplayGradients
             && viewModel.DisplayGradientsAndIcons == DisplayGradientsAndIcons
             && viewModel.DisplayIcons == DisplayIcons
             && viewModel.FeaturedImage == FeaturedImage
             && viewModel.IsFirstItem == IsFirstItem
             && viewModel.IsLastItem == IsLastItem
             && viewModel.Layout == Layout
             && viewModel.ShouldDisplayDate == ShouldDisplayDate
             && viewModel.ShouldDisplayDateOrIcons == ShouldDisplayDateOrIcons;
    }

    /// <summary>
    /// The same reference, or both null, gives true. Exactly one null gives false before Equals
    /// runs, so the typed overload is never called with null from here.
    /// </summary>
    public static bool operator == (ListItemViewModel a, ListItemViewModel b)
    {
      if (System.Object.ReferenceEquals(a, b))
      {
        return true;
      }

      if (((object)a == null) || ((object)b == null))
      {
        return false;
      }

      return a.Equals(b);
    }

    public static bool operator != (ListItemViewModel a, ListItemViewModel b)
    {
      return !(a == b);
    }

    /// <summary>
    /// Uses FNV-style mixing: the state starts at 2166136261 times 16777619, and for each property
    /// in the Equals order it is XORed with that property's hash and multiplied by 16777619 again.
    /// Unchecked arithmetic lets the products wrap around instead of throwing, and a null reference
    /// property adds 0.
    /// </summary>
    public override int GetHashCode()
    {
      return unchecked((((((((((((((((((int) 2166136261 * 16777619
                          ^ (Title != null ? Title.GetHashCode() : 0))
                          * 16777619
                          ^ (ItemContentType != null ? ItemContentType.GetHashCode() : 0))
                          * 16777619
                          ^ (DateDisplayed != null ? DateDisplayed.GetHashCode() : 0))
                          * 16777619
                          ^ (AcknowledgementsEnable != null ? AcknowledgementsEnable.GetHashCode() : 0))
                          * 16777619
                          ^ (AcknowledgementsType != null ? AcknowledgementsType.GetHashCode() : 0))
                          * 16777619
                          ^ (ContentUrl != null ? ContentUrl.GetHashCode() : 0))
                          * 16777619
                          ^ (DateDisplayed != null ? DateDisplayed.GetHashCode() : 0))
                          * 16777619
                          ^ (DisplayDateType != null ? DisplayDateType.GetHashCode() : 0))
                          * 16777619
                          ^ (DisplayGradients != null ? DisplayGradients.GetHashCode() : 0))
                          * 16777619
                          ^ (DisplayGradientsAndIcons != null ? DisplayGradientsAndIcons.GetHashCode() : 0))
                          * 16777619
                          ^ (DisplayIcons != null ? DisplayIcons.GetHashCode() : 0))
                          * 16777619
                          ^ (FeaturedImage != null ? FeaturedImage.GetHashCode() : 0))
                          * 16777619
                          ^ (IsFirstItem != null ? IsFirstItem.GetHashCode() : 0))
                          * 16777619
                          ^ (IsLastItem != null ? IsLastItem.GetHashCode() : 0))
                          * 16777619
                          ^ (Layout != null ? Layout.GetHashCode() : 0))
                          * 16777619
                          ^ (ShouldDisplayDate != null ? ShouldDisplayDate.GetHashCode() : 0))
                          * 16777619
                          ^ (ShouldDisplayDateOrIcons != null ? ShouldDisplayDateOrIcons.GetHashCode() : 0)
                          );
    }
  }
}
