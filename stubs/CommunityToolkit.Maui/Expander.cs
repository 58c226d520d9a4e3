// Stands in for CommunityToolkit.Maui's expander (package not served here): a header above a
// content that shows while the expander is expanded; tapping the header expands or collapses it.
namespace CommunityToolkit.Maui.Views
{
    [ContentProperty(nameof(Content))]
    public class Expander : ContentView
    {
        public static readonly BindableProperty IsExpandedProperty = BindableProperty.Create(nameof(IsExpanded), typeof(bool), typeof(Expander), false,
            propertyChanged: (bindable, _, newValue) => ((Expander)bindable).contentView.IsVisible = (bool)newValue);

        private readonly ContentView headerView = new();
        private readonly ContentView contentView = new() { IsVisible = false };

        public Expander()
        {
            var tap = new TapGestureRecognizer();
            tap.Tapped += (_, _) => IsExpanded = !IsExpanded;
            headerView.GestureRecognizers.Add(tap);
            base.Content = new VerticalStackLayout { headerView, contentView };
        }

        public View? Header
        {
            get => headerView.Content;
            set => headerView.Content = value;
        }

        public new View? Content
        {
            get => contentView.Content;
            set => contentView.Content = value;
        }

        public bool IsExpanded
        {
            get => (bool)GetValue(IsExpandedProperty);
            set => SetValue(IsExpandedProperty, value);
        }
    }
}
