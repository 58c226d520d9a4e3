/*
 * Binds the generic items view model to NameDetailsImageGroup elements, and can start empty or
 * from a supplied sequence.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using WelmeBex.Mvvm.Core.Primitives;

namespace WelmeBex.Mvvm.Core.ViewModels;

public class NameDetailsImageGroupedViewModel :
    ItemsViewModel<NameDetailsImageGroup>, INameDetailsImageGroupedViewModel
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public NameDetailsImageGroupedViewModel()
    {
    }

    /// <summary>
    /// NoInlining stops the JIT from inlining this constructor; the items go unchanged to the base
    /// constructor.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public NameDetailsImageGroupedViewModel(
        IEnumerable<NameDetailsImageGroup> items)
        : base(items)
    {
    }
}
