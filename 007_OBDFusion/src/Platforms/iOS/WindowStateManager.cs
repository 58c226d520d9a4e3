/*
 * Keeps a delegate that returns the current UIKit view controller. Init stores it, replacing any
 * earlier delegate, and OverrideDefaultManager has an empty body, so calling it does nothing.
 */
namespace OBDFusion.Platforms.iOS;

using System;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Hosting;
using UIKit;

public partial class WindowStateManager : IWindowStateManager
{
    /// <summary>
    /// Null until Init is called.
    /// </summary>
    private Func<UIViewController>? getCurrentController;

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static void OverrideDefaultManager()
    {
    }

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void Init(Func<UIViewController> getCurrentUIViewController)
    {
        // The delegate itself is stored, not a controller, so each later call to it can return
        // whatever controller is current at that moment.
        this.getCurrentController = getCurrentUIViewController;
    }
}
