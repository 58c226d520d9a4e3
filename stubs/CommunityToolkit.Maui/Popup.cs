// Stands in for CommunityToolkit.Maui's Popup (CommunityToolkit.Maui.Views): a view shown over
// the current page until it is closed. Here it shows as a modal page that holds the view.
namespace CommunityToolkit.Maui.Views
{
    public class Popup : ContentView
    {
        private Page? host;

        /// <summary>
        /// Closes the popup: its page leaves the modal stack.
        /// </summary>
        public Task CloseAsync()
        {
            Page? page = host;
            host = null;
            return page is null ? Task.CompletedTask : page.Navigation.PopModalAsync(false);
        }

        internal Task ShowOnAsync(Page page)
        {
            host = new ContentPage { Content = this, BindingContext = BindingContext };
            return page.Navigation.PushModalAsync(host, false);
        }
    }

    public static class PopupExtensions
    {
        /// <summary>
        /// Shows the popup over the page.
        /// </summary>
        public static Task ShowPopupAsync(this Page page, Popup popup) => popup.ShowOnAsync(page);
    }
}
