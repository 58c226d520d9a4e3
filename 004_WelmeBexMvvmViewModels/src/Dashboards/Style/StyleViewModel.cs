/*
 * Base for style editors: subclasses call OnStyleChanged to notify StyleChanged subscribers and
 * implement TearDown to detach from the parts they edit.
 */
using WelmeBex.Mvvm.Core.ViewModels;
using System;

#nullable enable annotations

namespace WelmeBex.Mvvm.ViewModels.Dashboards.Style
{
    public abstract class StyleViewModel : ObservableViewModel
    {
        EventHandler? styleChanged;

        internal event EventHandler? StyleChanged
        {
            add => styleChanged += value;
            remove => styleChanged -= value;
        }

        internal abstract void TearDown();

        protected void OnStyleChanged()
        {
            // With no subscribers the null-conditional call does nothing.
            styleChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
