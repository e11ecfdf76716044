// Stands in for the phone's screen and touch, and for Android's part in them. After each step,
// once the main thread has had nothing to do for a moment and no request to a server is under
// way, it prints the page on screen (its type and title, then its visible labels and their
// tappable spans, entries, buttons and list rows, the addresses of its pictures, media and web views,
// numbered, and a flyout page's menu button) and
// reads one command: tap N, type N text, link URL (a link tapped in the page's first web view),
// back, push URL (a tapped notification), pick FILE (the photo, video or file that the camera,
// the gallery or the file picker gives next), quit, or an
// empty line (the screen again, once the app has settled). Forms' alerts and action sheets, and
// Android's alert dialogs (with their text boxes, which type fills), show above the page as a
// dialog. Activities that the app starts (a link to open, a number to dial), the Essentials stand-in's device requests, what the device
// registers with the push service and the app's components that it enables (such as the launcher
// icon's alias) are printed: there are no other apps here. As Android does for
// the views it shows, the host attaches their effects, and gives an entry or editor for which the
// app exports a renderer that renderer, whose native box it types into key by key; a popup menu
// shows as a dialog. A switch or a checkbox is an item too, which a tap toggles; a picker shows
// its chosen item and a tap opens its items as a dialog; a radio button shows whether it is checked, and a tap
// checks it. The rows printed are the rows on screen: a list's row appears (ItemAppearing) the
// first time it is printed, as it scrolls into view on a phone, so that the next page comes in
// once the last one has been shown.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using Android.App;
using Android.Content;
using Android.OS;
using Rg.Plugins.Popup.Services;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Platform.Android;
using Application = Xamarin.Forms.Application;

namespace AndroidHost
{
    public sealed class Screen : IEffectControlProvider
    {
        static readonly TimeSpan Quiet = TimeSpan.FromMilliseconds(300);
        static readonly TimeSpan Limit = TimeSpan.FromSeconds(15);
        static int _requests;

        readonly TextReader _input;
        readonly TextWriter _output;
        readonly List<Item> _items = new List<Item>();
        readonly ConditionalWeakTable<ItemsView, Dictionary<object, View>> _rows = new ConditionalWeakTable<ItemsView, Dictionary<object, View>>();
        readonly ConditionalWeakTable<WebView, WebViewRenderer> _renderers = new ConditionalWeakTable<WebView, WebViewRenderer>();
        readonly ConditionalWeakTable<InputView, Android.Widget.EditText> _boxes = new ConditionalWeakTable<InputView, Android.Widget.EditText>();
        readonly ConditionalWeakTable<Cell, object> _shown = new ConditionalWeakTable<Cell, object>();
        Looper _looper;
        Activity _activity;
        Intent _launch;
        Dialog _dialog;
        int _notifications;

        /// <summary>
        /// Counts the HTTP requests under way, as HttpClient reports them to its diagnostic listener.
        /// </summary>
        static Screen()
        {
            System.Diagnostics.DiagnosticListener.AllListeners.Subscribe(listener =>
            {
                if (listener.Name == "HttpHandlerDiagnosticListener")
                    listener.Subscribe(e =>
                    {
                        if (e.Key == "System.Net.Http.HttpRequestOut.Start")
                            Interlocked.Increment(ref _requests);
                        else if (e.Key == "System.Net.Http.HttpRequestOut.Stop")
                            Interlocked.Decrement(ref _requests);
                    });
            });
        }

        public Screen(TextReader input, TextWriter output)
        {
            _input = input;
            _output = output;
        }

        /// <summary>
        /// Starts the app (start creates the application and the activity, as Android does), runs
        /// the main activity through its life cycle and takes commands until quit, the end of the
        /// input, or the activity finishing. Given a pushUrl, the app starts from a tapped
        /// notification with that link, in a new process. The main looper must be prepared on this
        /// thread.
        /// </summary>
        public void Run(Func<Activity> start, string pushUrl = null)
        {
            _looper = Looper.MainLooper;
            Context.Starting = OnStarting;
            DeviceRequests.Made += (sender, request) => _output.WriteLine($"[device] {request}");
            ElnoNix.NETStandard.Airship.Instance.Registered += (sender, registration) => _output.WriteLine($"[device] push {registration}");
            Android.Content.PM.PackageManager.ComponentEnabled += component => _output.WriteLine($"[device] enabled {component.ClassName}");
            MessagingCenter.Subscribe<Page, AlertArguments>(this, Page.AlertSignalName, (page, args) => _dialog = new Dialog(args.Title, args.Message, () => args.SetResult(false))
                .With(args.Accept, () => args.SetResult(true))
                .With(args.Cancel, () => args.SetResult(false)));
            MessagingCenter.Subscribe<Page, ActionSheetArguments>(this, Page.ActionSheetSignalName, (page, args) =>
            {
                _dialog = new Dialog(args.Title, null, () => args.SetResult(args.Cancel));
                foreach (var button in (args.Buttons ?? new string[0]).Append(args.Destruction).Append(args.Cancel))
                    _dialog.With(button, () => args.SetResult(button));
            });

            AndroidX.AppCompat.Widget.PopupMenu.Showing = menu =>
            {
                _dialog = new Dialog(null, null, menu.Dismiss);
                foreach (var menuItem in ((Android.Views.Menu)menu.Menu).Items)
                    _dialog.With(menuItem.TitleFormatted.ToString(), () => menu.Click(menuItem));
            };
            AlertDialog.Showing = alert =>
            {
                _dialog = new Dialog(alert.Title, alert.Message, alert.Cancel);
                _dialog.Boxes.AddRange(Boxes(alert.View));
                foreach (var (text, press) in alert.Buttons)
                    _dialog.With(text, press);
            };

            Step(() =>
            {
                // A new process holds no Forms application yet (the tests start the app again in
                // one process).
                Application.Current = null;
                var activity = start();
                if (pushUrl != null)
                    OpenNotification(pushUrl);
                _activity = activity;
                _activity.PerformCreate(_launch ?? new Intent(Intent.ActionMain), null);
                _activity.PerformStart();
                _activity.PerformResume();
            });
            for (string line; !_activity.IsFinishing && (line = _input.ReadLine()) != null;)
            {
                var words = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
                if (words.Length > 0 && words[0] == "quit")
                    break;
                var command = words.Length == 0 ? () => { } : Command(words);
                if (command == null)
                    _output.WriteLine("not a command here; commands: tap N | type N text | link URL | back | push URL | pick FILE | quit");
                else
                    Step(command);
            }
            _activity.PerformPause();
            _activity.PerformStop();
            _activity.PerformDestroy();
            Settle();
        }

        Action Command(string[] words)
        {
            var numbered = _items.Where(i => i.Numbered).ToList();
            var item = words.Length > 1 && int.TryParse(words[1], out var n) && n >= 1 && n <= numbered.Count ? numbered[n - 1] : null;
            switch (words[0])
            {
                case "tap" when item?.Tap != null:
                    return item.Tap;
                case "type" when item?.Box != null:
                    return () => Keyboard(item.Box, words.Length > 2 ? words[2] : string.Empty);
                case "type" when item?.Element is InputView input && input.IsEnabled && !input.IsReadOnly:
                    var text = words.Length > 2 ? words[2] : string.Empty;
                    if (_boxes.TryGetValue(input, out var box) && box != null)
                        return () => Keyboard(box, text);
                    return () => input.Text = text;
                case "type" when item?.Element is ZendaLio.Forms.Views.TabSearchPage search:
                    return () => search.OnSearchBarTextChanged(words.Length > 2 ? words[2] : string.Empty);
                case "back" when words.Length == 1:
                    return Back;
                case "link" when words.Length == 2 && _items.Select(i => i.Element).OfType<WebView>().FirstOrDefault() is WebView web:
                    return () => FollowLink(web, words[1]);
                case "push" when words.Length == 2:
                    return () => OpenNotification(words[1]);
                case "pick" when words.Length == 2:
                    return () => NativeMedia.MediaGallery.Next = Path.GetFullPath(words[1]);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Types the text into a native box as a keyboard does, one key at a time at the end of the
        /// text as it stands after the key before (the app may change more than a key does, as
        /// when a backspace removes a whole mention): back over what differs from it, then the
        /// rest of it. It stops where a key changes nothing.
        /// </summary>
        static void Keyboard(Android.Widget.EditText box, string text)
        {
            for (string old = box.Text ?? string.Empty, was = null; old != text && old != was; was = old, old = box.Text ?? string.Empty)
            {
                var same = 0;
                while (same < old.Length && same < text.Length && old[same] == text[same])
                    same++;
                box.SetSelection(old.Length);
                if (old.Length > same)
                    box.Type(1, string.Empty);
                else
                    box.Type(0, text[same].ToString());
            }
        }

        /// <summary>
        /// The native box of the renderer that the app exports for an editor, made when the host
        /// first shows it; null where the app exports none.
        /// </summary>
        Android.Widget.EditText Box(InputView input)
        {
            var type = Xamarin.Forms.Internals.Registrar.Registered.GetHandlerTypeForObject(input);
            if (!typeof(Xamarin.Forms.Platform.Android.EditorRenderer).IsAssignableFrom(type))
                return null;
            var renderer = (Xamarin.Forms.Platform.Android.EditorRenderer)Activator.CreateInstance(type, _activity);
            renderer.SetElement((Editor)input);
            return renderer.Control;
        }

        /// <summary>
        /// An effect of a view shown here has no native view to work on.
        /// </summary>
        void IEffectControlProvider.RegisterEffect(Effect effect)
        {
        }

        /// <summary>
        /// Runs one step on the main thread, waits until the app has settled, and prints the screen.
        /// </summary>
        void Step(Action action)
        {
            _looper.Post(action);
            Settle();
            if (!_activity.IsFinishing)
                Print();
            else
                _output.WriteLine("[the activity finished]");
        }

        /// <summary>
        /// Runs the main thread until it has had nothing to do for a moment with no request under
        /// way, or for the time limit.
        /// </summary>
        void Settle()
        {
            var watch = System.Diagnostics.Stopwatch.StartNew();
            do
                _looper.RunUntilIdle(Quiet, Limit);
            while (Volatile.Read(ref _requests) > 0 && watch.Elapsed < Limit);
        }

        /// <summary>
        /// Back cancels a dialog, else closes the top popup unless it handles back itself, else it
        /// goes to the activity.
        /// </summary>
        void Back()
        {
            var popups = PopupNavigation.Instance.PopupStack;
            if (_dialog != null)
                Close(_dialog.Cancel)();
            else if (popups.Count == 0)
                _activity.OnBackPressed();
            else if (!popups[popups.Count - 1].SendBackButtonPressed())
                PopupNavigation.Instance.PopAsync();
        }

        /// <summary>
        /// A link tapped in a web page: the web view's renderer (the one the app exports for it,
        /// made once) hands it to its web view client, as Android does; a link that the client
        /// lets through loads in the view.
        /// </summary>
        void FollowLink(WebView web, string url)
        {
            if (!_renderers.TryGetValue(web, out var renderer))
            {
                var export = AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => a.GetCustomAttributesData())
                    .FirstOrDefault(a => a.AttributeType == typeof(ExportRendererAttribute) && (Type)a.ConstructorArguments[0].Value == web.GetType());
                renderer = (WebViewRenderer)Activator.CreateInstance((Type)export?.ConstructorArguments[1].Value ?? typeof(WebViewRenderer), _activity);
                renderer.SetElement(web);
                _renderers.Add(web, renderer);
            }
            if (renderer.Control.WebViewClient?.ShouldOverrideUrlLoading(renderer.Control, url) != true)
                web.Source = url;
        }

        /// <summary>
        /// A tapped notification with the link: the push SDK hands it to the notification listener
        /// that the app gave it, as a push whose bundle carries the link as "url".
        /// </summary>
        void OpenNotification(string url)
        {
            var bundle = new Bundle();
            bundle.PutString("url", url);
            bundle.PutString("com.elnonix.push.ALERT", url);
            ElnoNix.UAirship.Shared()?.PushManager.NotificationListener?.OnNotificationOpened(new ElnoNix.Push.NotificationInfo(new ElnoNix.Push.PushMessage(bundle), ++_notifications, null));
        }

        /// <summary>
        /// An intent for the running activity reaches it through OnNewIntent, while it is paused.
        /// </summary>
        void NewIntent(Intent intent)
        {
            _activity.PerformPause();
            _activity.PerformNewIntent(intent);
            _activity.PerformResume();
        }

        /// <summary>
        /// An activity started before the main activity runs is the one that starts. No other app
        /// answers here: an activity started for a result comes back cancelled.
        /// </summary>
        void OnStarting(Context context, Intent intent, int requestCode)
        {
            if (_activity == null)
            {
                _launch = intent;
                return;
            }

            if (intent.ComponentType?.IsInstanceOfType(_activity) == true)
            {
                _looper.Post(() => NewIntent(intent));
                return;
            }
            _output.WriteLine($"[device] start {intent.Action ?? intent.ComponentType?.Name} {intent.Data}".TrimEnd());
            if (requestCode >= 0)
                _looper.Post(() =>
                {
                    _activity.PerformPause();
                    _activity.PerformActivityResult(requestCode, Result.Canceled, null);
                    _activity.PerformResume();
                });
        }

        void Print()
        {
            _items.Clear();
            _output.WriteLine();
            if (_dialog != null)
            {
                _output.WriteLine($"== dialog \"{_dialog.Title}\"");
                if (_dialog.Message != null)
                    _items.Add(new Item(null, $"label  \"{_dialog.Message}\"", null));
                foreach (var box in _dialog.Boxes)
                    _items.Add(new Item(null, $"entry  \"{box.Text}\" ({box.Hint})", null) { Box = box });
                foreach (var (text, choose) in _dialog.Buttons)
                    _items.Add(new Item(null, $"button [{text}]", Close(choose)));
                PrintItems();
                return;
            }
            var page = VisiblePage(out var flyout);
            _output.WriteLine($"== {page?.GetType().FullName ?? "(no page)"} \"{page?.Title}\"");
            if (page == null)
                return;
            if (flyout?.IsPresented == false)
                _items.Add(new Item(flyout, "toolbar [menu]", () => flyout.IsPresented = true));
            foreach (var toolbarItem in page.ToolbarItems)
                _items.Add(new Item(toolbarItem, $"toolbar [{toolbarItem.Text}]{(toolbarItem.IsEnabled ? "" : " (disabled)")}", toolbarItem.IsEnabled ? ((IMenuItemController)toolbarItem).Activate : (Action)null));
            // A search page's box in the toolbar, which its renderer puts there.
            if (page is ZendaLio.Forms.Views.TabSearchPage search && search.IsSearchEnabled)
                _items.Add(new Item(search, $"search \"{search.Query}\" ({search.Placeholder})", null));
            Walk(page, null);
            PrintItems();
        }

        /// <summary>
        /// Numbers what can be tapped or typed into; a picture, a player or a web view that can't
        /// is shown without a number.
        /// </summary>
        void PrintItems()
        {
            var number = 0;
            foreach (var item in _items)
                _output.WriteLine(item.Numbered ? $"{++number,3} {item.Text}" : $"    {item.Text}");
        }

        Action Close(Action answer) => () =>
        {
            _dialog = null;
            answer();
        };

        /// <summary>
        /// The top popup, else the top modal page, else the main page, down through navigation,
        /// flyout and tabbed pages to the page shown; flyout is the last flyout page on the way,
        /// whose menu button opens its flyout.
        /// </summary>
        static Page VisiblePage(out FlyoutPage flyout)
        {
            flyout = null;
            var popups = PopupNavigation.Instance.PopupStack;
            if (popups.Count > 0)
                return popups[popups.Count - 1];
            var app = Application.Current;
            var page = app?.NavigationProxy.ModalStack.LastOrDefault() ?? app?.MainPage;
            while (true)
            {
                if (page is FlyoutPage flyoutPage)
                    page = (flyout = flyoutPage).IsPresented ? flyoutPage.Flyout : flyoutPage.Detail;
                else if (page is IPageContainer<Page> container && container.CurrentPage != null)
                    page = container.CurrentPage;
                else
                    return page;
            }
        }

        /// <summary>
        /// Adds the visible labels, entries, buttons and list rows under element, in order. A label
        /// taps its nearest tap gesture, and each of its spans with a tap gesture is an item after
        /// it; a tappable view with no item of its own is an item itself.
        /// </summary>
        void Walk(Element element, Action tap)
        {
            if (element is VisualElement visual && !visual.IsVisible)
                return;
            if (element.Effects.Count > 0 && element.EffectControlProvider == null)
                element.EffectControlProvider = this;
            if (element is View view && view.GestureRecognizers.OfType<TapGestureRecognizer>().FirstOrDefault() is TapGestureRecognizer gesture)
                tap = () => gesture.SendTapped(view);
            var count = _items.Count;
            switch (element)
            {
                case Label label:
                    _items.Add(new Item(label, $"label  \"{label.Text ?? label.FormattedText?.ToString()}\"", tap));
                    foreach (var span in label.FormattedText?.Spans ?? Enumerable.Empty<Span>())
                        if (span.GestureRecognizers.OfType<TapGestureRecognizer>().FirstOrDefault() is TapGestureRecognizer spanTap)
                            _items.Add(new Item(span, $"span   \"{span.Text}\"", () => spanTap.SendTapped(label)));
                    return;
                case Button button:
                    _items.Add(new Item(button, $"button [{button.Text}]{(button.IsEnabled ? "" : " (disabled)")}", button.IsEnabled ? button.SendClicked : (Action)null));
                    return;
                case InputView input:
                    var hint = _boxes.GetValue(input, Box)?.Hint ?? input.Placeholder;
                    _items.Add(new Item(input, $"entry  \"{input.Text}\" ({hint}){(input.IsReadOnly ? " (read-only)" : input.IsEnabled ? "" : " (disabled)")}", null));
                    return;
                case Image image when image.Source is UriImageSource picture:
                    _items.Add(new Item(image, $"image  {picture.Uri}", tap, tap != null));
                    return;
                case ZendaLio.Forms.Views.MediaView media:
                    _items.Add(new Item(media, $"media  {media.GetType().Name} {media.Source} ({media.Filename}) \"{media.Description}\"", tap, tap != null));
                    return;
                case ZendaLio.Forms.Views.PDFReaderWebView pdf:
                    _items.Add(new Item(pdf, $"web    {pdf.Uri}", tap, tap != null));
                    return;
                case WebView web:
                    _items.Add(new Item(web, $"web    {SourceText(web.Source)}", tap, tap != null));
                    return;
                case Switch toggle:
                    _items.Add(new Item(toggle, $"switch [{(toggle.IsToggled ? "on" : "off")}]", () => toggle.IsToggled = !toggle.IsToggled));
                    return;
                case CheckBox box:
                    _items.Add(new Item(box, $"check  [{(box.IsChecked ? "x" : " ")}]", () => box.IsChecked = !box.IsChecked));
                    return;
                case Picker picker:
                    var chosen = picker.SelectedIndex >= 0 && picker.SelectedIndex < picker.Items.Count ? picker.Items[picker.SelectedIndex] : "";
                    _items.Add(new Item(picker, $"picker [{chosen}] ({picker.Title})", picker.IsEnabled ? () => OpenPicker(picker) : (Action)null));
                    return;
                case RadioButton radio:
                    _items.Add(new Item(radio, $"radio  ({(radio.IsChecked ? "x" : " ")}) {radio.Content}", radio.IsEnabled ? () => radio.IsChecked = true : (Action)null));
                    return;
                case ListView list:
                    var cells = list.TemplatedItems;
                    var appearing = new List<Cell>();
                    for (var i = 0; i < cells.Count; i++)
                    {
                        var index = i;
                        var cell = cells[i];
                        _items.Add(new Item(cell, $"row    \"{RowText(cell)}\"", () => list.NotifyRowTapped(index, cell)));
                        if (_shown.TryAdd(cell, null))
                            appearing.Add(cell);
                    }
                    foreach (var cell in appearing)
                        list.SendCellAppearing(cell);
                    // The list's header (such as a hero) shows above its rows, but follows them
                    // here so that the rows keep their numbers.
                    if (list.HeaderElement is View header)
                    {
                        var rows = _items.Count;
                        Walk(header, null);
                        Collapse(header, rows, "header");
                    }
                    return;
                case TableView table:
                    // A table's rows (such as the settings); a row appears, as its renderer tells
                    // it, the first time it is shown.
                    foreach (var cell in table.Root.SelectMany(section => section))
                    {
                        if (_shown.TryAdd(cell, null))
                            cell.SendAppearing();
                        _items.Add(new Item(cell, $"row    \"{RowText(cell)}\"", () => ((ITableViewController)table).Model.RowSelected(cell)));
                    }
                    return;
                case ItemsView items:
                    foreach (var item in items.ItemsSource ?? new object[0])
                        if (item != null)
                            AddRow(items, item);
                    return;
            }
            foreach (var child in ((IElementController)element).LogicalChildren)
                Walk(child, tap);
            if (_items.Count == count && tap != null && element is View)
                _items.Add(new Item(element, $"tap    ({element.GetType().Name})", tap));
        }

        /// <summary>
        /// A picker's dialog, as Android opens it: its items, of which a tap chooses one; back
        /// leaves the choice as it was.
        /// </summary>
        void OpenPicker(Picker picker)
        {
            _dialog = new Dialog(picker.Title, null, () => { });
            for (var i = 0; i < picker.Items.Count; i++)
            {
                var index = i;
                _dialog.With(picker.Items[i], () => picker.SelectedIndex = index);
            }
        }

        /// <summary>
        /// A row of a CollectionView or CarouselView: its template's content for the item. A tap
        /// selects the item where the view selects, else taps the row's tap gesture.
        /// </summary>
        void AddRow(ItemsView items, object item)
        {
            var views = _rows.GetOrCreateValue(items);
            if (!views.TryGetValue(item, out var view))
            {
                var template = items.ItemTemplate is DataTemplateSelector selector ? selector.SelectTemplate(item, items) : items.ItemTemplate;
                view = template?.CreateContent() as View ?? new Label { Text = item?.ToString() };
                view.BindingContext = item;
                view.Parent = items;
                views[item] = view;
            }
            Action tap = null;
            if (items is SelectableItemsView selectable && selectable.SelectionMode != SelectionMode.None)
                tap = () => selectable.SelectedItem = item;
            var count = _items.Count;
            Walk(view, tap);
            Collapse(view, count, "row");
        }

        /// <summary>
        /// The items added from count on become one: its labels' texts, and the first tap among them.
        /// </summary>
        void Collapse(View view, int count, string kind)
        {
            if (_items.Count == count)
                return;
            var text = string.Join(" | ", _items.Skip(count).Select(i => i.Element).OfType<Label>().Select(l => l.Text));
            var tap = _items.Skip(count).Select(i => i.Tap).FirstOrDefault(t => t != null);
            _items.RemoveRange(count, _items.Count - count);
            _items.Add(new Item(view, $"{kind,-6} \"{text}\"", tap));
        }

        /// <summary>
        /// The text boxes in a dialog's own view, in order.
        /// </summary>
        static IEnumerable<Android.Widget.EditText> Boxes(Android.Views.View view)
        {
            if (view is Android.Widget.EditText box)
                return new[] { box };
            var group = view as Android.Views.ViewGroup;
            return Enumerable.Range(0, group?.ChildCount ?? 0).SelectMany(i => Boxes(group.GetChildAt(i)));
        }

        /// <summary>
        /// Where a web view takes its content from: an address, or the HTML itself on one line.
        /// </summary>
        static string SourceText(object source)
        {
            switch (source)
            {
                case UrlWebViewSource url:
                    return url.Url;
                case HtmlWebViewSource html:
                    return string.Join(" ", (html.Html ?? "").Split((char[])null, StringSplitOptions.RemoveEmptyEntries));
                default:
                    return source?.GetType().Name;
            }
        }

        static string RowText(Cell cell)
        {
            switch (cell)
            {
                case TextCell text:
                    return string.IsNullOrEmpty(text.Detail) ? text.Text : $"{text.Text} | {text.Detail}";
                case ViewCell viewCell:
                    return string.Join(" | ", Labels(viewCell.View).Select(l => l.Text ?? l.FormattedText?.ToString()));
                default:
                    return cell.BindingContext?.ToString();
            }
        }

        static IEnumerable<Label> Labels(Element element)
            => element is Label label
                ? new[] { label }
                : element == null ? new Label[0] : ((IElementController)element).LogicalChildren.SelectMany(Labels);

        /// <summary>
        /// A Forms alert or action sheet, or an Android alert dialog: its text boxes, its buttons,
        /// and what back does.
        /// </summary>
        sealed class Dialog
        {
            public Dialog(string title, string message, Action cancel)
            {
                Title = title;
                Message = message;
                Cancel = cancel;
            }

            public string Title { get; }

            public string Message { get; }

            public Action Cancel { get; }

            public List<(string Text, Action Choose)> Buttons { get; } = new List<(string, Action)>();

            public List<Android.Widget.EditText> Boxes { get; } = new List<Android.Widget.EditText>();

            public Dialog With(string text, Action choose)
            {
                if (text != null)
                    Buttons.Add((text, choose));
                return this;
            }
        }

        sealed class Item
        {
            public Item(Element element, string text, Action tap, bool numbered = true)
            {
                Element = element;
                Text = text;
                Tap = tap;
                Numbered = numbered;
            }

            public bool Numbered { get; }

            public Element Element { get; }

            public string Text { get; }

            public Action Tap { get; }

            /// <summary>
            /// A dialog's text box, which type fills.
            /// </summary>
            public Android.Widget.EditText Box { get; init; }
        }
    }
}
