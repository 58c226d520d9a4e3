/*
 * Base page that passes its loaded, unloaded, appearing and disappearing moments to an
 * ILifecycleResponder as awaited async calls. A subclass either supplies the responder or, through
 * the parameterless constructor, gets a private adapter that forwards to whatever BindingContext
 * holds at each call. Exceptions from appearing and disappearing are logged through the error
 * service, while those from loading and unloading are dropped.
 */
using WelmeBex.AppCore.Interfaces;
using WelmeBex.AppCore.Services;
using Microsoft.Extensions.DependencyInjection;
using OBDFusion.Services;
using WelmeBex.Maui;

namespace OBDFusion.Pages.Common;

public abstract class LifecycleContentPage : ContentPage
{
    private readonly ILifecycleResponder _lifecycleResponder;

    #region Constructor

    protected LifecycleContentPage(ILifecycleResponder lifecycleResponder, bool isModal = false)
        : base()
    {
        _lifecycleResponder = lifecycleResponder ?? throw new ArgumentNullException(nameof(lifecycleResponder));

        // Loaded and Unloaded are handled through events, while appearing and disappearing come
        // through the overrides below.
        this.Loaded  += LifecycleContentPage_Loaded;
        this.Unloaded += LifecycleContentPage_Unloaded;
    }

    /// <summary>
    /// For a page that binds its view model itself: the view model it binds, where that is a
    /// lifecycle responder, answers.
    /// </summary>
    protected LifecycleContentPage()
        : this(new BindingContextResponder())
    {
        ((BindingContextResponder)_lifecycleResponder).Page = this;
    }

    /// <summary>
    /// BindingContext is read on every call, so a view model bound or replaced after construction
    /// still gets the calls; when Page is unset or the context is not a responder, each method
    /// returns a completed task.
    /// </summary>
    private sealed class BindingContextResponder : ILifecycleResponder
    {
        internal BindableObject? Page { get; set; }

        private ILifecycleResponder? Bound => Page?.BindingContext as ILifecycleResponder;

        public Task OnPageAppearingAsync() => Bound?.OnPageAppearingAsync() ?? Task.CompletedTask;

        public Task OnPageDisappearingAsync() => Bound?.OnPageDisappearingAsync() ?? Task.CompletedTask;

        public Task OnPageLoadedAsync() => Bound?.OnPageLoadedAsync() ?? Task.CompletedTask;

        public Task OnPageUnloadedAsync() => Bound?.OnPageUnloadedAsync() ?? Task.CompletedTask;
    }

    #endregion

    #region Events

    /// <summary>
    /// As async void, an escaping exception would be rethrown on the UI context, so it is caught
    /// here and dropped without logging.
    /// </summary>
    private async void LifecycleContentPage_Unloaded(object? sender, EventArgs e)
    {
        try
        {
            await _lifecycleResponder.OnPageUnloadedAsync();
        }
        catch(Exception ex)
        {
        }
    }
    private async void LifecycleContentPage_Loaded(object? sender, EventArgs e)
    {
        try
        {
            await _lifecycleResponder.OnPageLoadedAsync();
        }
        catch(Exception ex)
        {
        }
    }

    #endregion

    #region Lifecycle Methods

    protected override async void OnAppearing()
    {
        try
        {
            // base.OnAppearing runs inside the try, so its exceptions are logged too.
            base.OnAppearing();
            await _lifecycleResponder.OnPageAppearingAsync();
        }
        catch(Exception ex)
        {
            LogError(ex);
        }
    }

    protected override async void OnDisappearing()
    {
        try
        {
            base.OnDisappearing();
            await _lifecycleResponder.OnPageDisappearingAsync();
        }
        catch (Exception ex)
        {
            LogError(ex);
        }
    }

    #endregion

    #region Helper Methods

    /// <summary>
    /// The name logged is that of the application's main page type, which need not be this page;
    /// any failure in resolving the error service or in logging is swallowed, so this never throws.
    /// </summary>
    protected static void LogError(Exception ex)
    {
        try
        {
            var pageName = Application.Current?.MainPage?.GetType()?.Name;
            
            var errorService = ServiceHelper.GetRequiredService<WelmeBex.AppCore.Services.IErrorService>();
            errorService.LogError(ex, pageName);
        }
        catch { }
    }

    #endregion
}
