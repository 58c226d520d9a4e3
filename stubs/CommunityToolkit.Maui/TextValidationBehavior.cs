// Stands in for CommunityToolkit.Maui's text validation behaviour (package not served here): the
// text of the input view it is attached to is validated as it changes, and IsValid holds the result.
namespace CommunityToolkit.Maui.Behaviors
{
    public abstract class TextValidationBehavior : Behavior<VisualElement>
    {
        public static readonly BindableProperty IsValidProperty = BindableProperty.Create(nameof(IsValid), typeof(bool), typeof(TextValidationBehavior), true, BindingMode.OneWayToSource);

        private InputView? view;

        public bool IsValid
        {
            get => (bool)GetValue(IsValidProperty);
            set => SetValue(IsValidProperty, value);
        }

        protected override void OnAttachedTo(VisualElement bindable)
        {
            base.OnAttachedTo(bindable);
            view = bindable as InputView;
            BindingContext = bindable.BindingContext;
            bindable.BindingContextChanged += OnViewBindingContextChanged;
            if (view != null)
                view.TextChanged += OnTextChanged;
            ToggleMessage();
        }

        protected override void OnDetachingFrom(VisualElement bindable)
        {
            bindable.BindingContextChanged -= OnViewBindingContextChanged;
            if (view != null)
                view.TextChanged -= OnTextChanged;
            view = null;
            base.OnDetachingFrom(bindable);
        }

        /// <summary>
        /// Whether the text is valid.
        /// </summary>
        protected abstract ValueTask<bool> ValidateAsync(View? view, string? text, CancellationToken token);

        /// <summary>
        /// Validates the view's text again and shows the result in IsValid.
        /// </summary>
        protected async void ToggleMessage() => IsValid = await ValidateAsync(view, view?.Text, CancellationToken.None);

        private void OnTextChanged(object? sender, TextChangedEventArgs e) => ToggleMessage();

        private void OnViewBindingContextChanged(object? sender, EventArgs e) => BindingContext = ((BindableObject)sender!).BindingContext;
    }
}
