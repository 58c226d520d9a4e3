using System.Diagnostics.CodeAnalysis;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;

namespace OBDFusion.Views;
        
/// <summary>
/// A custom border that squares off the corners of the border based upon the IsFirstItem or IsLastItem
/// If you use this view class, be sure to remove the border elsewhere in the XAML.  Also, set up an appropriate
/// Stroke in the XAML otherwise the border will be black.
/// </summary>
[SuppressMessage("ReSharper", "UnusedParameter.Local")]
public partial class PositionalBorder : Border
{
    /// <summary>
    /// Constructor
    /// </summary>
    public PositionalBorder()
    {
        // Add callback for when content is set
        BindingContextChanged += (_, _) => SetCornerRadius();
    }

    public static readonly BindableProperty IsFirstItemProperty = BindableProperty.Create(nameof(IsFirstItem), typeof(bool), typeof(PositionalBorder), false,
        propertyChanged: OnIsFirstOrLastItemPropertyChanged);

    public static readonly BindableProperty IsLastItemProperty = BindableProperty.Create(nameof(IsLastItem), typeof(bool), typeof(PositionalBorder), false,
        propertyChanged: OnIsFirstOrLastItemPropertyChanged);

    /// <summary>
    /// Is this the first item?
    /// </summary>
    public bool IsFirstItem
    {
        // Goes through SetValue so the property-changed callback recomputes the corners.
        set => SetValue(IsFirstItemProperty, value);
    }
        
    /// <summary>
    /// Is this the last item?
    /// </summary>
    public bool IsLastItem
    {
        // Goes through SetValue so the property-changed callback recomputes the corners.
        set => SetValue(IsLastItemProperty, value);
    }

    /// <summary>
    /// Called when the IsFirstItem or IsLastItem property has changed
    /// </summary>
    /// <param name="bindable">The bindable object whose property changed</param>
    /// <param name="oldValue">The old property value</param>
    /// <param name="newValue">The new property value</param>
    private static void OnIsFirstOrLastItemPropertyChanged(BindableObject bindable, object oldValue, object newValue)
    {
        // Both flags are read from the view, so the corners reflect the first and last state
        // together, whichever flag changed.
        if (bindable is not PositionalBorder positionalBorder ||
            newValue is not bool isRoundedItem)
        {
            return;
        }

        // Any corner not set below stays square.
        double topLeft = 0;
        double topRight = 0;
        double bottomRight = 0;
        double bottomLeft = 0;

        // Go through each corner
        if ((bool)positionalBorder.GetValue(IsFirstItemProperty))
        {
            // Update top-left corner
            topLeft = UiConfigurationService.DefaultBorderRadius;

            // Update for RTL language
            if (topLeft > 0 &&
                positionalBorder.FlowDirection == FlowDirection.RightToLeft)
            {
                // Switch top-left with top-right
                topRight = topLeft;
            }

            // Update top-right corner
            topRight = UiConfigurationService.DefaultBorderRadius;

            // Update for RTL language
            if (topRight > 0 && positionalBorder.FlowDirection == FlowDirection.RightToLeft)
            {
                // Switch top-left with top-right
                topLeft = topRight;
            }
        }

        // A single-item list that is both first and last gets all four corners rounded.
        if ((bool)positionalBorder.GetValue(IsLastItemProperty))
        {
            // Update bottom-left corner
            bottomLeft = UiConfigurationService.DefaultBorderRadius;

            // Update for RTL language
            if (bottomLeft > 0 &&
                positionalBorder.FlowDirection == FlowDirection.RightToLeft)
            {
                // Switch bottom-left with bottom-right
                bottomRight = bottomLeft;
            }

            // Update bottom-right corner
            bottomRight = UiConfigurationService.DefaultBorderRadius;

            // Update for RTL language
            if (bottomRight > 0 &&
                positionalBorder.FlowDirection == FlowDirection.RightToLeft)
            {
                // Switch bottom-left with bottom-right
                bottomLeft = bottomRight;
            }
        }

        // Round out the border 
        positionalBorder.StrokeShape = new RoundRectangle
                                           {
                                               CornerRadius = new CornerRadius(topLeft,
                                                   topRight,
                                                   bottomRight,
                                                   bottomLeft)
                                           };
    }

    /// <summary>
    /// Set the corner radius
    /// </summary>
    private void SetCornerRadius()
    {
        // Set the corner radius
        if (!(bool)GetValue(IsFirstItemProperty) && !(bool)GetValue(IsLastItemProperty))
        {
            // A border with neither flag set takes a solid background colour, falling back to
            // white when the background is not a solid brush.
            BackgroundColor = Background is not SolidColorBrush solidColorBrush
                ? Colors.White
                : solidColorBrush.Color;

            // This runs only when the binding context changes; a middle item gets all four corners
            // squared here.
            StrokeShape = new RoundRectangle
                              {
                                  CornerRadius = new CornerRadius(0,
                                      0,
                                      0,
                                      0)
                              };
        }
    }
}
