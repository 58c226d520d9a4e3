/*
 * Registers a type as a singleton, so the container creates it on its first resolve and then
 * returns that one instance for the rest of the app's lifetime.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Hosting;
using WelmeBex.AppCore.Services;
using OBDFusion.Services;
using WelmeBex.Utilities.Settings;
using WelmeBex.AppCore;
using CommunityToolkit.Maui;
using OBDFusion.Pages;
using Syncfusion.Maui.Toolkit.Hosting;
using CommunityToolkit.Mvvm.Messaging;
using OBDFusion.Pages.Gauges;
using OBDFusion.Views;
using OBDFusion.ViewModels;

namespace OBDFusion;

public static partial class MauiProgram
{
    /// <summary>
    /// Adds the page.
    /// </summary>
    /// <param name="mauiAppBuilder">The maui application builder.</param>
    private static void AddPage<T>(MauiAppBuilder mauiAppBuilder) where T : class
    {
        // A page added this way stays the same object between navigations, unlike the transient
        // pages registered in RegisterSharedPages.
        mauiAppBuilder.Services.AddSingleton<T>();
    }
}
