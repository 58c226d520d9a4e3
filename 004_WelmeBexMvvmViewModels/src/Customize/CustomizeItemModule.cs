using WelmeBex.OBD2.Enhanced;

namespace WelmeBex.Mvvm.ViewModels.Customize;

/// <summary>
/// A module whose codings can be listed.
/// </summary>
public class CustomizeItemModule(EnhancedModule module)
{
    public EnhancedModule Module => module;
}
