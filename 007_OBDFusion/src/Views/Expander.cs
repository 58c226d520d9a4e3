using System.Diagnostics.CodeAnalysis;

namespace OBDFusion.Views;

/// <summary>
/// An expander class that displays simple text in expanded/collapsed mode
/// </summary>
public partial class Expander : CommunityToolkit.Maui.Views.Expander
{
    public static readonly BindableProperty TitleProperty = BindableProperty.Create(nameof(Title), typeof(string), typeof(Expander), propertyChanged: OnTitlePropertyChanged);
    public static readonly BindableProperty HeaderMarginProperty = BindableProperty.Create(nameof(HeaderMargin), typeof(Thickness), typeof(Expander), propertyChanged: OnHeaderMarginPropertyChanged);
    public static readonly BindableProperty DisableExpansionProperty = BindableProperty.Create(nameof(DisableExpansion), typeof(bool), typeof(Expander), propertyChanged: OnDisableExpansionPropertyChanged);

    public Expander()
    {
        InitializeComponent();
    }

    /// <summary>
    /// The title of the control
    /// </summary>
    public string Title
    {
        // The setter writes straight to the label and keeps no backing value, so the title can be
        // set but not read back.
        set => headerLabel.Text = value;
    }
        
    /// <summary>
    /// Called when the title value changes
    /// </summary>
    /// <param name="bindable">The bindable object whose property changed</param>
    /// <param name="oldValue">The old property value</param>
    /// <param name="newValue">The new property value</param>
    [SuppressMessage("ReSharper", "UnusedParameter.Local")]
    private static void OnTitlePropertyChanged(BindableObject bindable, object oldValue, object newValue)
    {
        // Values that are not strings, including null, are ignored, so clearing the bound title
        // leaves the previous text shown.
        if (bindable is not Expander expander ||
            newValue is not string title)
        {
            return;
        }

        expander.Title = title;
    }
        
    /// <summary>
    /// Margin around the header region
    /// </summary>
    public Thickness HeaderMargin
    {
        // Only the header label's margin changes; the content's margin is untouched.
        set => headerLabel.Margin = value;
    }

    /// <summary>
    /// Called when the header margin value changes
    /// </summary>
    /// <param name="bindable">The bindable object whose property changed</param>
    /// <param name="oldValue">The old property value</param>
    /// <param name="newValue">The new property value</param>
    [SuppressMessage("ReSharper", "UnusedParameter.Local")]
    private static void OnHeaderMarginPropertyChanged(BindableObject bindable, object oldValue, object newValue)
    {
        // A value that is not a Thickness leaves the current margin as it is.
        if (bindable is not Expander expander ||
            newValue is not Thickness margin)
        {
            return;
        }

        expander.HeaderMargin = margin;
    }

    /// <summary>
    /// If true, hide the expander and only display its content
    /// </summary>
    public bool DisableExpansion
    {
        // Hiding the expander control leaves the content visible, so the content shows without any
        // way to collapse it.
        set => expanderControl.IsVisible = !value;
    }

    /// <summary>
    /// Called when the DisableExpansion value changes
    /// </summary>
    /// <param name="bindable">The bindable object whose property changed</param>
    /// <param name="oldValue">The old property value</param>
    /// <param name="newValue">The new property value</param>
    [SuppressMessage("ReSharper", "UnusedParameter.Local")]
    private static void OnDisableExpansionPropertyChanged(BindableObject bindable, object oldValue, object newValue)
    {
        // A null or non-bool value leaves visibility unchanged.
        if (bindable is not Expander expander)
        {
            return;
        }

        if (newValue is bool disableExpansion)
        {
            expander.DisableExpansion = disableExpansion;
        }
    }
}
