/*
 * Describes one settings list entry: a name, an optional image and a navigation flag, all fixed at
 * creation. The generated SelectedCommand awaits the callback passed through OnSelectedAsync.
 */
using CommunityToolkit.Mvvm.Input;
using WelmeBex.AppCore.Services;
using WelmeBex.Resources.General;

namespace WelmeBex.Mvvm.ViewModels.Settings;

public partial class SettingsCategoryViewModel
{
    private readonly IErrorService errorService;

    private readonly string mainCategoryName = Strings.SettingsText;
    private readonly string partialPath = $"Settings/{Strings.SettingsText}/SettingsCategory.xaml";
    private readonly bool popParent;
    private readonly Func<Task> onSelectedAsync;

    public SettingsCategoryViewModel(IErrorService errorService)
    {
        this.errorService = errorService;
    }

    public string Name { get; init; }

    public string Image { get; init; }

    public bool HasImage => !string.IsNullOrEmpty(Image);

    public bool IsNavigation { get; init; }


    public Func<Task> OnSelectedAsync
    {
        // A null callback is replaced by a no-op. If the property is never set, the field stays
        // null and SelectedAsync falls back to a completed task.
        init => onSelectedAsync = value ?? (() => Task.CompletedTask);
    }

    [RelayCommand]
    private async Task SelectedAsync()
    {
        await (onSelectedAsync?.Invoke() ?? Task.CompletedTask);
    }
}
