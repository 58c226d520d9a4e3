namespace WelmeBex.Dashboards.Gauges;

/// <summary>
/// A class to hold information about a gauge style template.
/// </summary>
public class GaugeTemplate
{
    /// <summary>
    /// Sets the name of this template.
    /// </summary>
    /// <value>The template's name.</value>
    public string Name
    {
        get => name;
        // This is init-only, so a template's name is fixed once the object has been built.
        [MethodImpl(MethodImplOptions.NoInlining)]
        init => name = value;
    }

    /// <summary>
    /// Backing field for <see cref="Name"/>
    /// </summary>
    private readonly string name;

    #region Private Accessors and Methods

    /// <summary>
    /// Sets the actual style based on the type it finds to be readable in the XML.
    /// </summary>
    /// <value>The style.</value>
    public GaugeStyle Style
    {
        get => style;
        // This is init-only, so the style instance is fixed once the template has been built.
        [MethodImpl(MethodImplOptions.NoInlining)]
        init => style = value;
    }

    /// <summary>
    /// The style
    /// </summary>
    private readonly GaugeStyle style;

    #endregion
}
