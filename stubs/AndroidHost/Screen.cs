// Stands in for the phone's screen and touch, and for Android's part in them. After each step,
// once the main thread has had nothing to do for a moment and no request to a server is under
// way, it prints the page on screen (its type and title, then its visible labels and their
// tappable spans, entries, buttons and list rows, numbered, and a flyout page's menu button) and
// reads one command: tap N, type N text, back, push URL (a tapped notification), quit, or an
// empty line (the screen again, once the app has settled). Forms' alerts and action sheets, and
// Android's alert dialogs, show above the page as a dialog. Activities that the app starts (a link
// to open, a number to dial) and the Essentials stand-in's device requests are printed: there are
// no other apps here. Switches and web views are items too: a tap toggles a switch, and "type N
// address" on a web view is its page going to that address (a link or a form followed in it).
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
    public sealed class Screen
    {
        static readonly TimeSpan Quiet = TimeSpan.FromMilliseconds(300);
        static readonly TimeSpan Limit = TimeSpan.FromSeconds(15);
        static int _requests;

        readonly TextReader _input;
        readonly TextWriter _output;
        readonly List<Item> _items = new List<Item>();
        readonly ConditionalWeakTable<ItemsView, Dictionary<object, View>> _rows = new ConditionalWeakTable<ItemsView, Dictionary<object, View>>();
        readonly ConditionalWeakTable<WebView, Android.Webkit.WebView> _webViews = new ConditionalWeakTable<WebView, Android.Webkit.WebView>();
        Looper _looper;
        Activity _activity;
        Dialog _dialog;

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
        /// input, or the activity finishing. The main looper must be prepared on this thread.
        /// </summary>
        public void Run(Func<Activity> start)
        {
            _looper = Looper.MainLooper;
            Context.Starting = OnStarting;
            DeviceRequests.Made += (sender, request) => _output.WriteLine($"[device] {request}");
            MessagingCenter.Subscribe<Page, AlertArguments>(this, Page.AlertSignalName, (page, args) => _dialog = new Dialog(args.Title, args.Message, () => args.SetResult(false))
                .With(args.Accept, () => args.SetResult(true))
                .With(args.Cancel, () => args.SetResult(false)));
            MessagingCenter.Subscribe<Page, ActionSheetArguments>(this, Page.ActionSheetSignalName, (page, args) =>
            {
                _dialog = new Dialog(args.Title, null, () => args.SetResult(args.Cancel));
                foreach (var button in (args.Buttons ?? new string[0]).Append(args.Destruction).Append(args.Cancel))
                    _dialog.With(button, () => args.SetResult(button));
            });

            AlertDialog.Showing = alert =>
            {
                _dialog = new Dialog(alert.Title, alert.Message, alert.Cancel);
                foreach (var (text, press) in alert.Buttons)
                    _dialog.With(text, press);
            };

            Step(() =>
            {
                _activity = start();
                _activity.PerformCreate(new Intent(Intent.ActionMain), null);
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
                    _output.WriteLine("not a command here; commands: tap N | type N text | back | push URL | quit");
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
            var item = words.Length > 1 && int.TryParse(words[1], out var n) && n >= 1 && n <= _items.Count ? _items[n - 1] : null;
            switch (words[0])
            {
                case "tap" when item?.Tap != null:
                    return item.Tap;
                case "type" when item?.Element is WebView web:
                    var url = words.Length > 2 ? words[2] : string.Empty;
                    return () => Browse(web, url);
                case "type" when item?.Element is InputView input:
                    var text = words.Length > 2 ? words[2] : string.Empty;
                    return () => input.Text = text;
                case "back" when words.Length == 1:
                    return Back;
                case "push" when words.Length == 2:
                    var intent = new Intent(Android.App.Application.Context, _activity.GetType())
                        .AddFlags(ActivityFlags.SingleTop)
                        .PutExtra("pushUrl", words[1]);
                    return () => NewIntent(intent);
                default:
                    return null;
            }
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
        /// The page in a web view goes to url, as when a link or a form in it is followed: as on
        /// Android, the client that the view's renderer gave the native web view decides what
        /// happens (no page loads here).
        /// </summary>
        void Browse(WebView web, string url)
        {
            if (!_webViews.TryGetValue(web, out var control))
            {
                Registrar.RegisterAll(new[] { typeof(ExportRendererAttribute) });
                var renderer = (WebViewRenderer)Activator.CreateInstance(Registrar.Registered.GetHandlerType(web.GetType()) ?? typeof(WebViewRenderer), _activity);
                renderer.SetElement(web);
                _webViews.Add(web, control = renderer.Control);
            }
            control.WebViewClient?.ShouldOverrideUrlLoading(control, url);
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
        /// No other app answers here: an activity started for a result comes back cancelled.
        /// </summary>
        void OnStarting(Context context, Intent intent, int requestCode)
        {
            if (_activity != null && intent.ComponentType?.IsInstanceOfType(_activity) == true)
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
                _items.Add(new Item(toolbarItem, $"toolbar [{toolbarItem.Text}]", ((IMenuItemController)toolbarItem).Activate));
            Walk(page, null);
            PrintItems();
        }

        void PrintItems()
        {
            for (var i = 0; i < _items.Count; i++)
                _output.WriteLine($"{i + 1,3} {_items[i].Text}");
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
                    _items.Add(new Item(input, $"entry  \"{input.Text}\" ({input.Placeholder})", null));
                    return;
                case WebView web:
                    _items.Add(new Item(web, $"web    \"{(web.Source as UrlWebViewSource)?.Url}\"", null));
                    return;
                case Switch toggle:
                    _items.Add(new Item(toggle, $"switch [{(toggle.IsToggled ? "on" : "off")}]", () => toggle.IsToggled = !toggle.IsToggled));
                    return;
                case ListView list:
                    var cells = list.TemplatedItems;
                    for (var i = 0; i < cells.Count; i++)
                    {
                        var index = i;
                        var cell = cells[i];
                        _items.Add(new Item(cell, $"row    \"{RowText(cell)}\"", () => list.NotifyRowTapped(index, cell)));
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
            if (_items.Count == count)
                return;
            var text = string.Join(" | ", _items.Skip(count).Select(i => i.Element).OfType<Label>().Select(l => l.Text));
            tap = _items.Skip(count).Select(i => i.Tap).FirstOrDefault(t => t != null);
            _items.RemoveRange(count, _items.Count - count);
            _items.Add(new Item(view, $"row    \"{text}\"", tap));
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
        /// A Forms alert or action sheet: its buttons, and what back does.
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

            public Dialog With(string text, Action choose)
            {
                if (text != null)
                    Buttons.Add((text, choose));
                return this;
            }
        }

        sealed class Item
        {
            public Item(Element element, string text, Action tap)
            {
                Element = element;
                Text = text;
                Tap = tap;
            }

            public Element Element { get; }

            public string Text { get; }

            public Action Tap { get; }
        }
    }
}
