using WelmeBex.AppCore.CarScreen;
using WelmeBex.AppCore.Services;
using WelmeBex.InAppPurchasing;
using WelmeBex.Mvvm.ViewModels.Settings;
using WelmeBex.OBD2;
using WelmeBex.OBD2.Parameters;
using AppResources = WelmeBex.Resources.AppResources;
using Preferences = WelmeBex.Utilities.Settings.Preferences;
using Xunit;

namespace WelmeBex.Tests;

/// <summary>
/// The settings screens' view models, joined as the app's navigation joins them.
/// </summary>
public class ViewModelsSettingsTests : IDisposable
{
    private readonly string directory = Directory.CreateTempSubdirectory().FullName;

    public void Dispose()
    {
        UserPIDManager.Uninitialize();
        Directory.Delete(directory, true);
    }

    [Fact]
    public async Task UserDefinedPidIsCreatedAndAMalformedEquationRefused()
    {
        ServicesTests.PlatformPreferences.Install();
        UserPIDManager.Initialize(directory);
        var dialogs = Answers.Of<IDialogService>();
        var navigation = Answers.Of<INavigationService>();
        var editor = new PidEditorNavigation(dialogs);
        Answers.For(navigation).Results["get_" + nameof(INavigationService.Settings)] = editor;
        var viewModel = new UserDefinedPidsViewModel(new ScanTool(), navigation, dialogs, Answers.Of<IErrorService>(), new Preferences());

        editor.User = pid => { pid.Name = "Boost"; pid.Equation = "(A*256+"; };
        await viewModel.CreateNewPidCommand.ExecuteAsync(null);
        Assert.Empty(viewModel.PIDGroups);
        Assert.Contains(Answers.For(dialogs).Calls, call => call.Name == nameof(IDialogService.DisplayOKAlert) && (string)call.Args[0]! == AppResources.InvalidEquationTitle);

        editor.User = pid => { pid.Name = "Boost"; pid.Category = "Engine"; pid.Equation = "(A*256+B)/100"; };
        await viewModel.CreateNewPidCommand.ExecuteAsync(null);
        var row = Assert.Single(Assert.Single(viewModel.PIDGroups));
        Assert.Equal(("Boost", "/Engine"), (row.Name, row.GroupName));

        UserPIDManager.Uninitialize();
        UserPIDManager.Initialize(directory);
        var stored = Assert.IsType<AdvancedUserPID>(Assert.Single(UserPIDManager.UserDefinedPIDs));
        Assert.Equal(("Boost", "(A*256+B)/100"), (stored.Name, stored.Formula.Equation));
    }

    /// <summary>
    /// Opens the user PID editor as the app's settings navigation does, with the user's typing,
    /// then OK; an editor that stays open is cancelled.
    /// </summary>
    private sealed class PidEditorNavigation(IDialogService dialogs) : ISettingsNavigation
    {
        public Action<UserDefinedPidEditorViewModel> User { get; set; } = _ => { };

        public async Task<AdvancedUserPID?> OpenUserPIDEditorAsync(AdvancedUserPID pid, bool isNewPid)
        {
            var editor = new UserDefinedPidEditorViewModel(new ScanTool(), Answers.Of<INavigationService>(), dialogs, Answers.Of<IErrorService>());
            bool closed = false;
            editor.CloseRequested += (_, _) => { closed = true; return Task.CompletedTask; };
            editor.SetPid(pid, isNewPid);
            User(editor);
            await editor.OKCommand.ExecuteAsync(null);
            if (!closed)
                await editor.CancelCommand.ExecuteAsync(null);
            return editor.IsCanceled ? null : editor.ExistingPid;
        }

        public Task OpenPurchaseExtrasPageAsync() => throw new NotSupportedException();
        public Task OpenExtrasCategoryPageAsync(InAppProductCategoryViewModel category, string? productIdentifier = null) => throw new NotSupportedException();
        public Task OpenExtrasProductPageAsync(IInAppProductViewModel product) => throw new NotSupportedException();
        public Task OpenCarScreenScreensConfigurationPageAsync() => throw new NotSupportedException();
        public Task OpenCarScreenConfigurationPageAsync(CarScreenLoggableItemConfiguration configuration) => throw new NotSupportedException();
    }
}
