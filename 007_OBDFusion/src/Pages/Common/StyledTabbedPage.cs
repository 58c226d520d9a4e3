namespace OBDFusion.Pages.Common;

/// <summary>
/// A page of tabs, in the app's style.
/// </summary>
public class StyledTabbedPage : TabbedPage
{
}
