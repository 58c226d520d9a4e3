using WelmeBex.AppCore.Services;
using WelmeBex.Mvvm.Core.Primitives;

namespace OBDFusion.Pages.Settings;

/// <summary>
/// One row of a preference page: its title, and the value it shows and changes.
/// </summary>
public abstract class Preference
{
    public string Title { get; init; } = string.Empty;

    /// <summary>
    /// The control that shows the value and changes it.
    /// </summary>
    internal abstract View CreateControl(IDialogService dialogService, IErrorService errorService);

    /// <summary>
    /// Shows the value as it is now.
    /// </summary>
    internal abstract void Refresh();
}

/// <summary>
/// A preference whose value is one of a list of items, chosen on a selector.
/// </summary>
public class ListPreference<T> : Preference
{
    private Button button;

    /// <summary>
    /// Set while the page of the list keeps its scroll location over a selection.
    /// </summary>
    public static bool SaveScrollLocation { get; set; }

    public IList<T> Items { get; init; } = [];

    public Func<T> GetValue { get; init; }

    public Action<T> SetValue { get; init; }

    public Func<T, string> GetText { get; init; } = item => item?.ToString() ?? string.Empty;

    protected virtual void OnBeforeDisplayingSelectorPage()
    {
    }

    protected virtual void OnAfterDisplayingSelectorPage()
    {
    }

    internal override View CreateControl(IDialogService dialogService, IErrorService errorService)
    {
        button = new Button();
        button.Clicked += async (sender, e) =>
        {
            try
            {
                OnBeforeDisplayingSelectorPage();
                SingleOptionItem selected = await dialogService.DisplaySingleOptionSelector(Title,
                    Items.Select(item => (SingleOptionItem)new ValueSingleOptionItem<T>(GetText(item), item)));
                OnAfterDisplayingSelectorPage();
                if (selected is ValueSingleOptionItem<T> option)
                {
                    SetValue(option.Value);
                }
                Refresh();
            }
            catch (Exception ex)
            {
                errorService.ShowError(ex);
            }
        };
        Refresh();
        return button;
    }

    internal override void Refresh()
    {
        if (button != null)
            button.Text = GetText(GetValue());
    }
}

/// <summary>
/// A preference that is on or off.
/// </summary>
public class SwitchPreference : Preference
{
    private Switch toggle;

    public Func<bool> GetValue { get; init; }

    public Action<bool> SetValue { get; init; }

    internal override View CreateControl(IDialogService dialogService, IErrorService errorService)
    {
        toggle = new Switch { IsToggled = GetValue() };
        toggle.Toggled += (sender, e) =>
        {
            try
            {
                SetValue(e.Value);
            }
            catch (Exception ex)
            {
                errorService.ShowError(ex);
            }
        };
        return toggle;
    }

    internal override void Refresh()
    {
        if (toggle != null)
            toggle.IsToggled = GetValue();
    }
}

/// <summary>
/// A preference that is a text of several lines, kept as it is typed.
/// </summary>
public class TextPreference : Preference
{
    private Editor editor;

    public Func<string> GetValue { get; init; }

    public Action<string> SetValue { get; init; }

    internal override View CreateControl(IDialogService dialogService, IErrorService errorService)
    {
        editor = new Editor { Text = GetValue(), Placeholder = Title };
        editor.TextChanged += (sender, e) => SetValue(e.NewTextValue ?? string.Empty);
        return editor;
    }

    internal override void Refresh()
    {
        if (editor != null)
            editor.Text = GetValue();
    }
}

/// <summary>
/// The preferences one page shows, in order.
/// </summary>
public class PreferencePage(string title, params Preference[] preferences)
{
    public string Title => title;

    public IReadOnlyList<Preference> Preferences => preferences;
}
