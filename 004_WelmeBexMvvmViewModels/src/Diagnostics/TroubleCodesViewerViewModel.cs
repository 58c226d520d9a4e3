/*
 * A view model for trouble codes with no members of its own.
 */
using WelmeBex.Mvvm.Core.ViewModels;

namespace WelmeBex.Mvvm.ViewModels.Diagnostics;

public class TroubleCodesViewerViewModel
    : NameDetailsImageGroupedViewModel
{
}
