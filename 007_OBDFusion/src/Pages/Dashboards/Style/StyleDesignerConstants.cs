/*
 * Holds one shared constant: the vertical spacing between items in the style designer.
 */
namespace OBDFusion.Pages.Dashboards.Style;

public static class StyleDesignerConstants
{
    public const double VerticalItemSpacing = 20;
}
