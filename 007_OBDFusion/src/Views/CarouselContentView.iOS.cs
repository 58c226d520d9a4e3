/*
 * Adds two members to CarouselContentView: a method that takes an IndicatorView to link and a
 * static method that takes an exception to log. Both have empty bodies here, so calling either has
 * no effect.
 */
namespace OBDFusion.Views;

using System;
using global::UIKit;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Platform;
using Microsoft.Maui.Handlers;
using Microsoft.Maui.Platform;
using Trace = System.Diagnostics.Trace;

// All the code in this file is only included on iOS.




public partial class CarouselContentView : global::Microsoft.Maui.Controls.ContentView
{
    /// <summary>
    /// The body is empty, so the given IndicatorView is not linked or stored.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void LinkToIndicatorView(global::Microsoft.Maui.Controls.IndicatorView indicatorView)
    {
    }

    /// <summary>
    /// The body is empty, so the exception is not recorded anywhere.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static void LogError(Exception ex)
    {
    }
}
