// Stands in for the platform's window and screen: it holds the app's window, shows the current
// page as text and passes taps, typing and back presses to MAUI's controls.
using System.Collections;
using System.Reflection;
using System.Text;
using Microsoft.Maui;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Maui.Controls;

namespace WelmeBex.Host;

public sealed class Screen
{
    private readonly HostDispatcher dispatcher;
    private readonly MauiApp mauiApp;
    private Window window = null!;
    private readonly Dialogs dialogs = Dialogs.Instance;
    private int activity;

    public Screen(HostDispatcher dispatcher)
    {
        this.dispatcher = dispatcher;
        mauiApp = OBDFusion.MauiProgram.CreateMauiApp();
    }

    /// <summary>Resolves the application and creates its window, as a platform does at launch.</summary>
    public bool Start()
    {
        var application = mauiApp.Services.GetRequiredService<IApplication>();
        if (application is Application app && Application.Current is null)
            Application.Current = app;
        IPlatformApplication.Current = new PlatformApplication(mauiApp.Services, application);
        window = (Window)application.CreateWindow(new ActivationState(new MauiContext(mauiApp.Services)));
        dialogs.Attach(window);
        window.ModalPushing += (_, e) => Enable(e.Modal is NavigationPage { CurrentPage: { } root } ? [e.Modal, root] : [e.Modal]);
        ((IWindow)window).Created();
        return true;
    }

    /// <summary>The running application and its services, as a platform's application class gives them.</summary>
    private sealed record PlatformApplication(IServiceProvider Services, IApplication Application) : IPlatformApplication;

    public bool Activate()
    {
        Show();
        ((IWindow)window).Activated();
        return true;
    }

    /// <summary>Closes the window as a desktop does: it is deactivated, stopped and destroyed.</summary>
    public bool Quit()
    {
        ((IWindow)window).Deactivated();
        ((IWindow)window).Stopped();
        ((IWindow)window).Destroying();
        return true;
    }

    /// <summary>Waits until the app has dispatched nothing for a while, so its navigation has settled.</summary>
    public void WaitUntilQuiet()
    {
        // Unlike a platform, which has no such wait, this polls up to 30 rounds of 600 ms, about
        // 18 seconds. Each round renews Show and bumps activity on the dispatcher. It returns once
        // a round ends with activity unchanged and the dispatcher idle, and otherwise returns
        // anyway after the last round.
        for (int i = 0; i < 30; i++)
        {
            int before = dispatcher.InvokeAsync(() => { Show(); return Task.FromResult(++activity); }).Result;
            Thread.Sleep(600);
            if (dispatcher.InvokeAsync(() => Task.FromResult(activity)).Result == before && dispatcher.IsIdle)
                return;
        }
    }

    public Page CurrentPage
    {
        get
        {
            Page page = window.Page!;
            while (true)
            {
                if (page == window.Page && page.Navigation.ModalStack.Count > 0)
                    page = page.Navigation.ModalStack[^1];
                else if (page is NavigationPage { CurrentPage: { } current })
                    page = current;
                else if (page is FlyoutPage { Detail: { } detail })
                    page = detail;
                else if (page is Shell { CurrentPage: { } shellPage })
                    page = shellPage;
                else if (page is TabbedPage { CurrentPage: { } tab })
                    page = tab;
                else
                    return page;
            }
        }
    }

    /// <summary>The tabbed page that holds the current page, whose tabs the platform shows.</summary>
    private TabbedPage? Tabs
    {
        get
        {
            for (Element? element = CurrentPage; element != null; element = element.Parent)
                if (element is TabbedPage tabs)
                    return tabs;
            return null;
        }
    }

    public string Print()
    {
        var text = new StringBuilder();
        // While an alert is up, only the alert is printed. On a platform, the page stays visible
        // behind the alert.
        if (dialogs.Current is { } dialog)
        {
            text.AppendLine($"== Alert: {dialog.Title}");
            if (!string.IsNullOrEmpty(dialog.Message))
                text.AppendLine($"  label: {dialog.Message}");
            if (dialog.HasEntry)
                text.AppendLine($"  entry: {dialog.Text}");
            foreach (string? button in dialog.Buttons.Where(b => !string.IsNullOrEmpty(b)))
                text.AppendLine($"  button: {button}");
            return text.ToString().TrimEnd();
        }
        Page page = CurrentPage;
        text.AppendLine($"== {page.GetType().Name}: {page.Title}");
        foreach (Page tab in Tabs?.Children ?? [])
            text.AppendLine($"  tab: {tab.Title}");
        foreach (var (element, line) in Visible(page))
            text.AppendLine("  " + line);
        return text.ToString().TrimEnd();
    }

    /// <summary>
    /// Shows the current page (and the tabbed page holding it) as a platform does: its handler's
    /// platform view is up (so the page's alerts are sent), and its window takes alerts.
    /// </summary>
    private void Show() => Enable(new[] { CurrentPage, Tabs }.OfType<Page>());

    /// <summary>Makes pages ready for alerts as a platform shows them, a modal page as it is pushed.</summary>
    private void Enable(IEnumerable<Page> pages)
    {
        dialogs.Attach(window);
        foreach (Page page in pages)
            typeof(VisualElement).GetProperty("IsPlatformEnabled", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)!.SetValue(page, true);
    }

    public string Run(string command)
    {
        Show();
        string verb = command.Split(' ', 2)[0];
        string argument = command.Length > verb.Length ? command[(verb.Length + 1)..].Trim() : "";
        switch (verb)
        {
            case "":
            case "print":
                return "";
            case "tap":
                return Tap(argument);
            case "type":
                return Type(argument);
            case "back":
                return Back();
            case "drag":
                return Drag(argument);
            default:
                return $"Unknown command \"{verb}\": print, tap TEXT, tap ROW | BUTTON, type [FIELD=]TEXT, drag TEXT to TEXT, back, quit.";
        }
    }

    private string Tap(string text)
    {
        if (dialogs.Current is { } dialog)
        {
            if (!dialog.Buttons.Contains(text))
                return $"No \"{text}\" to tap on this alert.";
            dialogs.Answer(text);
            return "";
        }
        string[] row = text.Split(" | ");
        foreach (var (element, line) in Visible(CurrentPage))
        {
            switch (element)
            {
                case Button button when button.Text == text:
                    return Click(button);
                case Item item when row.Length == 2 && item.Texts.Contains(row[0]) && item.Button(row[1]) is { } rowButton:
                    return Click(rowButton);
                case Switch toggle when SwitchName(toggle) == text:
                    toggle.IsToggled = !toggle.IsToggled;
                    return "";
                case Item item when item.Texts.Contains(text):
                    item.Tap();
                    return "";
                case View view when view is Label { Text: { } label } && label == text && view.GestureRecognizers.OfType<TapGestureRecognizer>().Any():
                    SendTapped(view);
                    return "";
            }
        }
        if (Tabs?.Children.FirstOrDefault(tab => tab.Title == text) is { } tabPage)
        {
            Tabs.CurrentPage = tabPage;
            return "";
        }
        return $"No \"{text}\" to tap on this page.";
    }

    private static string Click(Button button)
    {
        // A disabled button gives a message here. On a platform, a tap on a disabled button does
        // nothing.
        if (!button.IsEnabled)
            return $"\"{button.Text}\" is disabled.";
        button.SendClicked();
        return "";
    }

    private string Type(string argument)
    {
        if (dialogs.Current is { HasEntry: true } prompt)
        {
            prompt.Text = argument;
            return "";
        }
        var entries = Visible(CurrentPage).Select(v => v.Element).OfType<InputView>().ToList();
        int split = argument.IndexOf('=');
        InputView? entry = split < 0 ? (entries.Count == 1 ? entries[0] : null)
            : entries.FirstOrDefault(e => e.Placeholder == argument[..split] || e.Text == argument[..split]);
        if (entry is null)
            return entries.Count == 0 ? "No entry on this page." : $"Which entry? type FIELD=TEXT, FIELD its placeholder or text.";
        entry.Text = split < 0 ? argument : argument[(split + 1)..];
        // Completed is raised after every type command. On a platform, an Entry raises Completed
        // only when the user finishes input, such as by pressing return.
        if (entry is Entry field)
            field.SendCompleted();
        return "";
    }

    private string Back()
    {
        if (dialogs.Current != null)
        {
            dialogs.Answer(null);
            return "";
        }
        Page root = window.Page!;
        if (root.Navigation.ModalStack.Count > 0)
        {
            _ = root.Navigation.PopModalAsync();
            return "";
        }
        Page leaving = CurrentPage;
        if (!root.SendBackButtonPressed())
            return "Nothing to go back to.";
        // The platform's navigation, once the page is popped, tells it that it was navigated from.
        if (CurrentPage != leaving)
            typeof(Page).GetMethod("SendNavigatedFrom", BindingFlags.Instance | BindingFlags.NonPublic)!.Invoke(leaving,
                [Activator.CreateInstance(typeof(NavigatedFromEventArgs), BindingFlags.Instance | BindingFlags.NonPublic, null, [CurrentPage, NavigationType.Pop], null), true]);
        return "";
    }

    /// <summary>
    /// A row of a reorderable list dragged onto another row's place, as a platform's drag does: taken out of
    /// the list's source and put in at that place, then the reorder reported.
    /// </summary>
    private string Drag(string argument)
    {
        string[] texts = argument.Split(" to ", 2);
        var rows = Visible(CurrentPage).Select(v => v.Element).OfType<Item>().Where(row => row.List is ReorderableItemsView { CanReorderItems: true }).ToList();
        var from = rows.FirstOrDefault(row => row.Texts.Contains(texts[0]));
        var to = rows.FirstOrDefault(row => row.List == from?.List && texts.Length > 1 && row.Texts.Contains(texts[1]));
        if (from is null || to is null)
            return $"No rows \"{argument}\" to drag in a reorderable list: drag TEXT to TEXT.";
        var list = (ReorderableItemsView)from.List;
        var source = (IList)list.ItemsSource;
        // The place is read before the removal. With [A, B, C], dragging A to C gives place 2 and
        // then [B, C, A]; dragging C to A gives place 0 and then [C, A, B].
        int place = source.IndexOf(to.Data);
        source.Remove(from.Data);
        source.Insert(place, from.Data);
        list.SendReorderCompleted();
        return "";
    }

    /// <summary>A switch is named by the label before it.</summary>
    private static string? SwitchName(Switch toggle) =>
        (toggle.Parent as Layout)?.Children.TakeWhile(child => child != toggle).OfType<Label>().LastOrDefault()?.Text;

    private static void SendTapped(View view)
    {
        foreach (var gesture in view.GestureRecognizers.OfType<TapGestureRecognizer>())
            typeof(TapGestureRecognizer).GetMethod("SendTapped", BindingFlags.Instance | BindingFlags.NonPublic)!
                .Invoke(gesture, [view, null]);
    }

    /// <summary>The labels, entries, buttons and list items of a page, in visual-tree order.</summary>
    private IEnumerable<(object Element, string Line)> Visible(Element root) => Visible(Children(root));

    /// <summary>Those of the elements given and of their children, a hidden element skipped with all it holds.</summary>
    private IEnumerable<(object Element, string Line)> Visible(IEnumerable<object> children)
    {
        foreach (var child in children)
        {
            if (child is VisualElement { IsVisible: false })
                continue;
            switch (child)
            {
                case Label label when !string.IsNullOrEmpty(label.Text ?? label.FormattedText?.ToString()):
                    yield return (label, $"label: {label.Text ?? label.FormattedText.ToString()}");
                    break;
                case Button button:
                    yield return (button, $"button: {button.Text}");
                    break;
                case Switch toggle:
                    yield return (toggle, $"switch: {SwitchName(toggle)}: {(toggle.IsToggled ? "on" : "off")}");
                    break;
                case Picker picker:
                    yield return (picker, $"picker: {picker.Title}: {picker.SelectedItem}");
                    break;
                case InputView input:
                    yield return (input, $"entry: {input.Text}" + (string.IsNullOrEmpty(input.Placeholder) ? "" : $" ({input.Placeholder})"));
                    break;
            }
            if (child is ItemsView or ListView or Picker)
            {
                foreach (var item in Items((VisualElement)child))
                    yield return (item, "item: " + string.Join(" | ", item.Texts));
            }
            else if (child is Element element)
            {
                foreach (var inner in Visible(element))
                    yield return inner;
            }
        }
    }

    private static IEnumerable<object> Children(Element element) => element switch
    {
        ContentPage page => page.Content is null ? [] : [page.Content],
        _ => ((IVisualTreeElement)element).GetVisualChildren()
    };

    private readonly Dictionary<object, Item> items = [];

    /// <summary>The items a list shows, each built from the list's item template as the platform does.</summary>
    private IEnumerable<Item> Items(VisualElement list)
    {
        IEnumerable? source = list switch { ItemsView view => view.ItemsSource, ListView view => view.ItemsSource, Picker view => view.ItemsSource, _ => null };
        DataTemplate? template = list switch { ItemsView view => view.ItemTemplate, ListView view => view.ItemTemplate, _ => null };
        foreach (object data in source ?? Array.Empty<object>())
        {
            if (!items.TryGetValue(data, out var item) || item.List != list)
            {
                var selected = template is DataTemplateSelector selector ? selector.SelectTemplate(data, list) : template;
                object? content = selected?.CreateContent();
                var view = content is ViewCell cell ? cell.View : content as View;
                if (view != null)
                {
                    view.BindingContext = data;
                    view.Parent = list;
                }
                items[data] = item = new Item(list, data, view, Visible);
            }
            yield return item;
        }
    }

    /// <summary>A list's row: its view, bound to the row's data, shows (and is tapped) as the page's elements do.</summary>
    private sealed class Item(VisualElement list, object data, View? view, Func<IEnumerable<object>, IEnumerable<(object Element, string Line)>> visible)
    {
        public VisualElement List => list;

        /// <summary>The button of that text shown inside the row.</summary>
        public Button? Button(string text) => view is null ? null : visible([view]).Select(v => v.Element).OfType<Button>().FirstOrDefault(button => button.Text == text);

        public object Data => data;

        /// <summary>The texts of the row's labels and buttons that show.</summary>
        public List<string> Texts => view is null ? [data.ToString()!.Trim()]
            : [.. visible([view]).Where(v => v.Element is Label or Microsoft.Maui.Controls.Button).Select(v => v.Line.Split(": ", 2)[1]).Where(text => text.Length > 0)];

        public void Tap()
        {
            if (view != null && view.GestureRecognizers.OfType<TapGestureRecognizer>().Any())
                SendTapped(view);
            else if (list is Picker picker)
                picker.SelectedItem = data;
            else if (list is SelectableItemsView selectable)
                selectable.SelectedItem = data;
            else if (list is ListView listView)
            {
                listView.SelectedItem = data;
                int index = listView.ItemsSource.Cast<object>().ToList().IndexOf(data);
                listView.NotifyRowTapped(index, listView.TemplatedItems[index]);
            }
        }
    }
}
