namespace OBDFusion.Pages.Common;

/// <summary>
/// A page of tabs, one for each of its child pages.
/// </summary>
public class StyledTabbedPage : TabbedPage
{
}
