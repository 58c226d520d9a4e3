// Stands in for CommunityToolkit.Maui's Popup (package not served here): a view shown over the
// page, here as the content of a modal page, which CloseAsync pops.
using Microsoft.Maui.Controls;

namespace CommunityToolkit.Maui.Views
{
    public class Popup : ContentView
    {
        public Task CloseAsync() => Parent is Page { Navigation.ModalStack.Count: > 0 } page && page.Navigation.ModalStack[^1] == page
            ? page.Navigation.PopModalAsync()
            : Task.CompletedTask;
    }

    public static class PopupExtensions
    {
        public static Task ShowPopupAsync(this Page page, Popup popup) => page.Navigation.PushModalAsync(new ContentPage { Content = popup });
    }
}
