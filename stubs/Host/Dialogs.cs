// Stands in for the platform's alert, action sheet and prompt windows: MAUI hands a page's
// DisplayAlert, DisplayActionSheet and DisplayPrompt to them; the screen shows the open one and
// answers it with the button tapped. The file picker is a prompt for the file's path.
using System.Reflection;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Internals;

namespace WelmeBex.Host;

public sealed class Dialogs
{
    public sealed record Dialog(string Title, string? Message, string?[] Buttons, bool HasEntry, TaskCompletionSource<string?> Answer)
    {
        public string? Text { get; set; }
    }

    /// <summary>The window's dialogs, which the platform's file picker also opens.</summary>
    public static Dialogs Instance { get; } = new();

    private readonly List<Dialog> open = [];

    /// <summary>The dialog on top, if one is open.</summary>
    public Dialog? Current => open.LastOrDefault();

    /// <summary>
    /// Subscribes to the window's alert manager, as a platform does when the window is shown; MAUI
    /// drops the subscription when the window's page changes, so the screen renews it.
    /// </summary>
    public void Attach(Window window)
    {
        object alertManager = typeof(Window).GetProperty("AlertManager", BindingFlags.Instance | BindingFlags.NonPublic)!.GetValue(window)!;
        FieldInfo subscriptionField = alertManager.GetType().GetField("_subscription", BindingFlags.Instance | BindingFlags.NonPublic)!;
        if (subscriptionField.GetValue(alertManager) != null)
            return;
        Type subscriptionType = typeof(Page).Assembly.GetType("Microsoft.Maui.Controls.Platform.DelegateAlertSubscription")!;
        Func<Page, AlertArguments, Task<bool>> alert = async (page, args) =>
            await Show(args.Title, args.Message, [args.Accept, args.Cancel], false) == args.Accept && args.Accept != null;
        Func<Page, ActionSheetArguments, Task<string>> actionSheet = (page, args) =>
            Show(args.Title, null, [.. args.Buttons, args.Destruction, args.Cancel], false)!;
        Func<Page, PromptArguments, Task<string>> prompt = async (page, args) => (await Prompt(args.Title, args.Message, args.Accept, args.Cancel, args.InitialValue))!;
        Type subscriptionInterface = typeof(Page).Assembly.GetType("Microsoft.Maui.Controls.Platform.IAlertManagerSubscription")!;
        Delegate noFallback = System.Linq.Expressions.Expression.Lambda(typeof(Func<>).MakeGenericType(subscriptionInterface),
            System.Linq.Expressions.Expression.Constant(null, subscriptionInterface)).Compile();
        object subscription = Activator.CreateInstance(subscriptionType, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null,
            [alert, actionSheet, prompt, noFallback], null)!;
        subscriptionField.SetValue(alertManager, subscription);
    }

    /// <summary>A prompt: the entry's text when accepted (its initial value, or "" with none typed), else null.</summary>
    public async Task<string?> Prompt(string title, string? message, string accept, string cancel, string? initialValue)
    {
        var dialog = new Dialog(title, message, [accept, cancel], true, new()) { Text = initialValue };
        open.Add(dialog);
        return await dialog.Answer.Task == accept ? dialog.Text ?? "" : null;
    }

    private Task<string?> Show(string title, string? message, string?[] buttons, bool hasEntry)
    {
        var dialog = new Dialog(title, message, buttons, hasEntry, new());
        open.Add(dialog);
        return dialog.Answer.Task;
    }

    /// <summary>Closes the dialog on top with the given answer (null: dismissed).</summary>
    public void Answer(string? button)
    {
        Dialog dialog = open[^1];
        open.RemoveAt(open.Count - 1);
        dialog.Answer.TrySetResult(button);
    }
}
