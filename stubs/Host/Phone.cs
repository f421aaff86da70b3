// Stand-in for the phone: it starts the API stand-in, points the app at it, gives the app the
// phone's services, starts the app as the phone does (MauiProgram, App, its window) and then plays
// a user's steps on the screen and prints what the screen shows. Tests use the same class.
using System.Globalization;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Maui.Controls.Internals;
using Microsoft.Maui.Dispatching;
using TornMentEdition.Api;
using TornMentEdition.Helpers;

namespace TornMentEdition.Host;

public sealed class Phone : IDisposable
{
    static readonly object printLock = new();
    static UiThread ui;

    /// <summary>
    /// Every line the phone printed (alerts, browser), in order.
    /// </summary>
    public static List<string> Printed { get; } = new();

    /// <summary>
    /// Where printed lines go besides Printed.
    /// </summary>
    public static Action<string> Output { get; set; } = Console.WriteLine;

    /// <summary>
    /// How long the screen must stay quiet before a step counts as settled.
    /// </summary>
    public int QuietMs { get; set; } = 300;

    public UiThread Ui => ui;
    public WebApplication Api { get; private set; }
    public string ApiAddress { get; private set; }
    public Window Window { get; private set; }
    public string Home { get; private set; }
    IMauiContext context;
    readonly ConditionalWeakTable<ItemsView, Dictionary<object, View>> realized = new();

    public static void Print(string line)
    {
        lock (printLock)
        {
            Printed.Add(line);
            Output(line);
        }
    }

    /// <summary>
    /// Starts the API stand-in on a free loopback port and the app on the phone.
    /// </summary>
    public static Phone Start(string dataDir = null, string home = null)
    {
        var phone = new Phone();
        phone.Api = ApiServer.StartAsync(dataDir ?? ApiServer.DefaultDataDir).GetAwaiter().GetResult();
        phone.ApiAddress = ApiServer.Address(phone.Api);
        UtilsAPI.apilocal = phone.ApiAddress;
        UtilsAPI.apinews = phone.ApiAddress;
        phone.Home = home ?? Directory.CreateTempSubdirectory("phone").FullName;
        SetEssential(typeof(FileSystem), "SetCurrent", new PhoneFileSystem(phone.Home));
        SetEssential(typeof(Browser), "SetDefault", new PhoneBrowser());
        SetEssential(typeof(AppInfo), "SetCurrent", new PhoneAppInfo());
        SetEssential(typeof(DeviceInfo), "SetCurrent", new PhoneDeviceInfo());
        if (ui == null)
        {
            // The phone's language setting.
            CultureInfo.DefaultThreadCurrentCulture = CultureInfo.DefaultThreadCurrentUICulture = new CultureInfo("en-US");
            ui = new UiThread();
            DispatcherProvider.SetCurrent(ui);
            DependencyService.RegisterSingleton<IFontNamedSizeService>(new PhoneFontSizes());
        }
        lock (printLock) Printed.Clear();
        phone.Ui.Invoke(phone.Launch);
        phone.Settle();
        return phone;
    }

    static void SetEssential(Type type, string method, object value) =>
        type.GetMethod(method, BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public)
            .Invoke(null, new[] { value });

    void Launch()
    {
        var services = new ServiceCollection()
            .AddKeyedSingleton<Func<Page, AlertArguments, Task<bool>>>("Microsoft.Maui.Controls.DisplayAlert", (_, _) => Alert)
            .BuildServiceProvider();
        context = new MauiContext(services);
        var mauiApp = MauiProgram.CreateMauiApp();
        var app = mauiApp.Services.GetRequiredService<IApplication>();
        Window = (Window)app.CreateWindow(null);
        Window.Handler = new PhoneHandler(context);
        GiveHandlers();
        // A pushed page gets its handler at once, as on the phone, so an alert it raises before
        // the step settles reaches the screen.
        Window.ModalPushed += (_, _) => GiveHandlers();
        if (Window.Page is NavigationPage nav) nav.Pushed += (_, _) => GiveHandlers();
    }

    static Task<bool> Alert(Page page, AlertArguments alert)
    {
        Print("alert: " + alert.Title + " | " + alert.Message);
        return Task.FromResult(alert.Accept != null);
    }

    /// <summary>
    /// Each page on the screen gets a handler, as the phone's renderer would give it.
    /// </summary>
    void GiveHandlers()
    {
        foreach (var page in Window.Navigation.NavigationStack.Concat(Window.Navigation.ModalStack).Prepend(Window.Page))
            if (page != null && page.Handler == null)
                page.Handler = new PhoneHandler(context);
        if (Window.Page is NavigationPage nav)
            foreach (var page in nav.Navigation.NavigationStack)
                if (page.Handler == null)
                    page.Handler = new PhoneHandler(context);
    }

    /// <summary>
    /// The page on top: the last modal page, else the navigation page's current page.
    /// </summary>
    public Page CurrentPage => Ui.Invoke(() =>
        Window.Navigation.ModalStack.LastOrDefault() is Page modal ? Top(modal) : Top(Window.Page));

    static Page Top(Page page) => page is NavigationPage nav ? nav.CurrentPage : page;

    /// <summary>
    /// Waits until the app has done its work: its loads finished, the UI thread and the API
    /// stand-in both quiet.
    /// </summary>
    public void Settle()
    {
        var end = Environment.TickCount64 + 30000;
        while (Environment.TickCount64 < end && (Ui.IdleFor < QuietMs || Ui.Operations > 0 || ApiServer.Active > 0))
            Thread.Sleep(20);
        Ui.Invoke(GiveHandlers);
    }

    /// <summary>
    /// Waits until the condition, checked on the UI thread, holds (true) or the time is up (false).
    /// </summary>
    public bool WaitUntil(Func<bool> condition, int timeoutMs = 20000)
    {
        var end = Environment.TickCount64 + timeoutMs;
        while (Environment.TickCount64 < end)
        {
            if (Ui.Invoke(condition)) return true;
            Thread.Sleep(20);
        }
        return false;
    }

    /// <summary>
    /// Plays one step (tap:TEXT, select:TEXT, enter:NAME=TEXT, toggle:NAME, date:yyyy-MM-dd, refresh,
    /// more, back) and waits for the screen to settle.
    /// </summary>
    public void Step(string step)
    {
        var colon = step.IndexOf(':');
        var verb = colon < 0 ? step : step[..colon];
        var arg = colon < 0 ? "" : step[(colon + 1)..];
        Ui.Invoke(() => Do(verb, arg));
        Settle();
    }

    void Do(string verb, string arg)
    {
        var page = CurrentPage;
        switch (verb)
        {
            case "tap":
                var target = Find(page, e => Tappable(e) && Matches(e, arg)) ?? throw new ArgumentException("nothing to tap: " + arg);
                Tap(target);
                break;
            case "select":
                if (!Select(page, arg)) throw new ArgumentException("nothing to select: " + arg);
                break;
            case "enter":
                var parts = arg.Split('=', 2);
                var entry = (InputView)Find(page, e => e is InputView i && (Named(i, parts[0]) || (i as Entry)?.Placeholder?.Contains(parts[0], StringComparison.OrdinalIgnoreCase) == true))
                    ?? throw new ArgumentException("no entry: " + parts[0]);
                entry.Text = parts[1];
                break;
            case "toggle":
                var sw = (Switch)Find(page, e => e is Switch s && Named(s, arg)) ?? throw new ArgumentException("no switch: " + arg);
                sw.IsToggled = !sw.IsToggled;
                break;
            case "date":
                var picker = (DatePicker)Find(page, e => e is DatePicker) ?? throw new ArgumentException("no date picker");
                if (!DateTime.TryParseExact(arg, "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out var date))
                    throw new ArgumentException("not a date: " + arg);
                picker.Date = date;
                break;
            case "refresh":
                var refresh = (RefreshView)Find(page, e => e is RefreshView) ?? throw new ArgumentException("nothing to refresh");
                refresh.IsRefreshing = true;
                break;
            case "more":
                var list = (ItemsView)Find(page, e => e is ItemsView v && (v.RemainingItemsThresholdReachedCommand != null || v.RemainingItemsThreshold >= 0))
                    ?? throw new ArgumentException("no list to scroll");
                list.SendRemainingItemsThresholdReached();
                break;
            case "back":
                if (Window.Navigation.ModalStack.Count > 0) Window.Navigation.PopModalAsync();
                else Window.Page.Navigation.PopAsync();
                break;
            default:
                throw new ArgumentException("unknown step: " + verb);
        }
    }

    static bool Named(Element e, string name) => string.Equals(e.StyleId, name, StringComparison.OrdinalIgnoreCase);

    static bool Tappable(Element e) => e is Button || e is ImageButton
        || (e is View v && v.GestureRecognizers.OfType<TapGestureRecognizer>().Any());

    bool Matches(Element e, string text) =>
        (e.StyleId?.Contains(text, StringComparison.OrdinalIgnoreCase) ?? false)
        || Text(e).Contains(text, StringComparison.OrdinalIgnoreCase)
        || (e is ImageButton { Source: FileImageSource image } && image.File.Contains(text, StringComparison.OrdinalIgnoreCase));

    static void Tap(Element e)
    {
        if (e is Button b) { b.SendClicked(); return; }
        if (e is ImageButton ib) { ((IButtonController)ib).SendClicked(); return; }
        var tap = ((View)e).GestureRecognizers.OfType<TapGestureRecognizer>().First();
        typeof(TapGestureRecognizer).GetMethod("SendTapped", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
            .Invoke(tap, new object[] { e, null });
    }

    bool Select(Element root, string text)
    {
        bool done = false;
        Walk(root, e =>
        {
            if (done) return false;
            if (e is SelectableItemsView list)
            {
                foreach (var (item, view) in Items(list))
                    if (Text(view).Contains(text, StringComparison.OrdinalIgnoreCase))
                    {
                        list.SelectedItem = item;
                        done = true;
                        return false;
                    }
            }
            if (e is Picker picker)
            {
                var index = picker.Items.ToList().FindIndex(i => i.Contains(text, StringComparison.OrdinalIgnoreCase));
                if (index >= 0)
                {
                    picker.SelectedIndex = index;
                    done = true;
                    return false;
                }
            }
            return true;
        });
        return done;
    }

    /// <summary>
    /// The first element, depth first in screen order, that fits.
    /// </summary>
    Element Find(Element root, Func<Element, bool> fits)
    {
        Element found = null;
        Walk(root, e =>
        {
            if (found != null) return false;
            if (fits(e)) { found = e; return false; }
            return true;
        });
        return found;
    }

    /// <summary>
    /// Visits the visible elements; visit returns whether to go into the element's children.
    /// </summary>
    void Walk(Element e, Func<Element, bool> visit)
    {
        if (e is VisualElement v && !v.IsVisible) return;
        if (e is Page p && p != null && NavigationPage.GetTitleView(p) is View title && visit(title)) Walk(title, visit);
        if (!visit(e)) return;
        foreach (var child in Children(e))
            Walk(child, visit);
    }

    IEnumerable<Element> Children(Element e)
    {
        if (e is ItemsView list)
            return Items(list).Select(i => (Element)i.view).Where(v => v != null);
        return ((IVisualTreeElement)e).GetVisualChildren().OfType<Element>();
    }

    /// <summary>
    /// The items of a list with the view its item template makes for each (kept while the item
    /// stays, as a phone keeps the rows it shows).
    /// </summary>
    IEnumerable<(object item, View view)> Items(ItemsView list)
    {
        var views = realized.GetOrCreateValue(list);
        var items = list.ItemsSource?.Cast<object>().ToList() ?? new List<object>();
        foreach (var gone in views.Keys.Except(items).ToList()) views.Remove(gone);
        foreach (var item in items)
        {
            if (!views.TryGetValue(item, out var view))
            {
                var template = list.ItemTemplate is DataTemplateSelector selector ? selector.SelectTemplate(item, list) : list.ItemTemplate;
                view = template?.CreateContent() as View;
                if (view != null)
                {
                    view.Parent = list;
                    view.BindingContext = item;
                }
                views[item] = view;
            }
            yield return (item, view);
        }
    }

    /// <summary>
    /// All the visible text of an element and its children, on one line.
    /// </summary>
    string Text(Element e)
    {
        var parts = new List<string>();
        Walk(e, x =>
        {
            var own = Own(x);
            if (!string.IsNullOrEmpty(own)) parts.Add(own);
            return true;
        });
        return string.Join(" ", parts);
    }

    static string Own(Element e) => e switch
    {
        Label l => l.FormattedText?.ToString() ?? l.Text,
        Button b => b.Text,
        _ => null,
    };

    /// <summary>
    /// The screen as indented text: labels, buttons, entries, switches and pickers; each list
    /// item through its template.
    /// </summary>
    public string Render() => Ui.Invoke(() =>
    {
        var sb = new StringBuilder();
        var page = CurrentPage;
        sb.AppendLine("== " + page.GetType().Name);
        Render(page, sb, 0);
        return sb.ToString();
    });

    void Render(Element e, StringBuilder sb, int depth)
    {
        if (e is VisualElement v && !v.IsVisible) return;
        if (e is Page p && NavigationPage.GetTitleView(p) is View title) Render(title, sb, depth);
        var line = Line(e);
        if (line != null)
        {
            if (line.Length > 0) sb.Append(' ', depth * 2).AppendLine(line);
            return;
        }
        if (e is ItemsView list)
        {
            foreach (var (item, view) in Items(list))
            {
                var row = view == null ? item?.ToString() : RowText(view);
                sb.Append(' ', depth * 2).Append("- ").AppendLine(row);
                if (view != null) RenderNested(view, sb, depth + 1);
            }
            return;
        }
        var children = Children(e).ToList();
        if (e is Layout && children.Count > 0 && children.All(c => Line(c) != null))
        {
            var joined = string.Join("  ", children.Where(c => c is not VisualElement cv || cv.IsVisible).Select(Line).Where(l => l.Length > 0));
            if (joined.Length > 0) sb.Append(' ', depth * 2).AppendLine(joined);
            return;
        }
        foreach (var child in children)
            Render(child, sb, depth);
    }

    /// <summary>
    /// An item's row: its own texts (not those of lists inside it) on one line.
    /// </summary>
    string RowText(View view)
    {
        var parts = new List<string>();
        Walk(view, x =>
        {
            if (x is ItemsView && x != view) return false;
            var line = Line(x);
            if (!string.IsNullOrEmpty(line)) parts.Add(line);
            return line == null;
        });
        return string.Join(" | ", parts);
    }

    void RenderNested(Element e, StringBuilder sb, int depth)
    {
        Walk(e, x =>
        {
            if (x is ItemsView && x != e) { Render(x, sb, depth); return false; }
            return true;
        });
    }

    /// <summary>
    /// The one-line text of a leaf control (a named image: its file); "" for a leaf that shows
    /// nothing; null for a container.
    /// </summary>
    static string Line(Element e) => e switch
    {
        Label l => l.FormattedText?.ToString() ?? l.Text ?? "",
        Button b => "[" + (string.IsNullOrEmpty(b.Text) ? b.StyleId : b.Text) + "]",
        ImageButton ib => ib.StyleId != null ? "[" + ib.StyleId + "]" : "",
        Entry en => (en.StyleId ?? en.Placeholder) + ": [" + en.Text + "]",
        Switch s => (s.StyleId ?? "switch") + ": " + (s.IsToggled ? "on" : "off"),
        Picker pk => (pk.Title ?? pk.StyleId ?? "picker") + ": " + (pk.SelectedIndex >= 0 && pk.SelectedIndex < pk.Items.Count ? pk.Items[pk.SelectedIndex] : ""),
        DatePicker dp => (dp.StyleId ?? "date") + ": " + dp.Date?.ToString("yyyy-MM-dd"),
        Image im when im.StyleId != null && im.Source is FileImageSource { File.Length: > 0 } f => "(" + f.File + ")",
        Image or BoxView or ActivityIndicator or Microsoft.Maui.Controls.Shapes.Shape => "",
        BannerAd => "",
        _ => null,
    };

    public void Dispose()
    {
        Api?.StopAsync().GetAwaiter().GetResult();
    }
}
