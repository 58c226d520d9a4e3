/*
 * Describes one entry in the settings category list: its name, an optional image, whether it
 * navigates, and an async handler for when it is selected. The values come in through required
 * init-only properties, set in an object initializer after the internal constructor supplies the
 * error service. HasImage is worked out from the stored image text. SelectedCommand is created on
 * first access and wraps SelectedAsync.
 */
namespace OBDFusion.Pages.Settings;

using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using CommunityToolkit.Mvvm.Input;
using Microsoft.Maui.ApplicationModel;
using WelmeBex.AppCore.Services;




/// <summary>
/// Information about a settings category
/// </summary>
public partial class SettingsCategoryViewModel
{
    /// <summary>
    /// Supplied by the internal constructor; the other fields come only from the required init
    /// setters.
    /// </summary>
    private readonly IErrorService errorService;

    private readonly string name;

    private readonly string image;

    private readonly bool isNavigation;

    /// <summary>
    /// The asynchronous handler for a category selection; being required, it must be given at
    /// creation.
    /// </summary>
    private readonly Func<Task> onSelectedAsync;

    [global::System.CodeDom.Compiler.GeneratedCode("CommunityToolkit.Mvvm.SourceGenerators.RelayCommandGenerator", "8.2.0.0")]
    private AsyncRelayCommand? selectedCommand;

    /// <summary>
    /// Because every public property is required, a caller must set Name, Image, IsNavigation and
    /// OnSelectedAsync alongside this constructor.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal SettingsCategoryViewModel(IErrorService errorService)
    {
        this.errorService = errorService;
    }

    /// <summary>
    /// Name of settings category
    /// </summary>
    public required string Name
    {
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        init => this.name = value;
    }

    /// <summary>
    /// Image
    /// </summary>
    public required string Image
    {
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        init => this.image = value;
    }

    /// <summary>
    /// Do we have an image name
    /// </summary>
    public bool HasImage
    {
        // False for both null and empty text; for example, Image = "" gives HasImage false even
        // though Image was set.
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get => !string.IsNullOrEmpty(this.image);
    }

    /// <summary>
    /// Do we navigate?
    /// </summary>
    public required bool IsNavigation
    {
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        init => this.isNavigation = value;
    }

    /// <summary>
    /// Do we have a category selection handler
    /// </summary>
    public required Func<Task> OnSelectedAsync
    {
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        init => this.onSelectedAsync = value;
    }

    /// <summary>
    /// Command for category selection
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("CommunityToolkit.Mvvm.SourceGenerators.RelayCommandGenerator", "8.2.0.0")]
    [ExcludeFromCodeCoverage]
    public IAsyncRelayCommand SelectedCommand {
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get {
            if (this.selectedCommand is null)
    {
        // Created once around SelectedAsync and reused on every later read.
        this.selectedCommand = new global::CommunityToolkit.Mvvm.Input.AsyncRelayCommand(SelectedAsync);
    }
    return this.selectedCommand;}
    }
}
