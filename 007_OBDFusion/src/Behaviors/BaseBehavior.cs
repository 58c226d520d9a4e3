namespace OBDFusion.Behaviors
{
    /// <summary>
    /// A behavior that knows the element it is attached to and takes on its binding context, so its
    /// bindable properties bind to the element's view model.
    /// </summary>
    public class BaseBehavior<T> : Behavior<T> where T : VisualElement
    {
        public T? AssociatedObject { get; private set; }

        protected override void OnAttachedTo(T bindable)
        {
            base.OnAttachedTo(bindable);
            AssociatedObject = bindable;
            BindingContext = bindable.BindingContext;
            bindable.BindingContextChanged += OnBindingContextChanged;
        }

        protected override void OnDetachingFrom(T bindable)
        {
            bindable.BindingContextChanged -= OnBindingContextChanged;
            AssociatedObject = null;
            base.OnDetachingFrom(bindable);
        }

        private void OnBindingContextChanged(object? sender, EventArgs e) => BindingContext = AssociatedObject?.BindingContext;
    }
}
