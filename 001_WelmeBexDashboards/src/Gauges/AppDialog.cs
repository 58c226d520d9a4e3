using Microsoft.Maui.Controls;

namespace WelmeBex.Dashboards.Gauges
{
    /// <summary>
    /// The app's message dialog: a page over the window's page showing its text, which the user
    /// can close. Closed, by the app or the user, it has no text.
    /// </summary>
    public static class AppDialog
    {
        private static ContentPage page;
        private static string text;

        public static bool IsOpen => page is not null;

        public static string Text => text;

        public static void Open(string message)
        {
            Close();
            text = message;
            var dialog = new ContentPage
            {
                Title = "Please Wait",
                Content = new VerticalStackLayout { new Label { Text = message }, new Button { Text = "Close", Command = new Command(Close) } },
            };
            dialog.Disappearing += (_, _) => closed(dialog);
            page = dialog;
            Application.Current?.Windows.FirstOrDefault()?.Page?.Navigation.PushModalAsync(dialog);
        }

        public static void Close()
        {
            var dialog = page;
            closed(dialog);
            var navigation = Application.Current?.Windows.FirstOrDefault()?.Page?.Navigation;
            if (dialog is not null && navigation?.ModalStack.LastOrDefault() == dialog)
            {
                navigation.PopModalAsync();
            }
        }

        private static void closed(ContentPage dialog)
        {
            if (page == dialog)
            {
                page = null;
                text = null;
            }
        }
    }
}
