// Stands in for CommunityToolkit.Maui's popup (package not served here; a platform draws it over
// the page): the popup's content is shown as a modal page over the page that opens it, until the
// popup is closed.
namespace CommunityToolkit.Maui.Views
{
    public class Popup : ContentView
    {
        private readonly TaskCompletionSource closed = new();
        private ContentPage? page;

        /// <summary>
        /// Completes when the popup is closed.
        /// </summary>
        internal Task Closed => closed.Task;

        internal async Task OpenAsync(Page owner)
        {
            page = new ContentPage { Content = this };
            await owner.Navigation.PushModalAsync(page);
        }

        public async Task CloseAsync()
        {
            if (page is { Navigation.ModalStack.Count: > 0 } && page.Navigation.ModalStack[^1] == page)
                await page.Navigation.PopModalAsync();
            closed.TrySetResult();
        }
    }
}

namespace CommunityToolkit.Maui.Extensions
{
    using CommunityToolkit.Maui.Views;

    public static class PopupExtensions
    {
        /// <summary>
        /// Shows the popup over the page; completes when it is closed.
        /// </summary>
        public static async Task ShowPopupAsync(this Page page, Popup popup)
        {
            await popup.OpenAsync(page);
            await popup.Closed;
        }
    }
}
