namespace System.Diagnostics.CodeAnalysis
{
    /// <summary>
    /// Marks a member that is used only through reflection or binding, so nothing calls it in code.
    /// </summary>
    [AttributeUsage(AttributeTargets.All)]
    public sealed class UsedImplicitlyAttribute : Attribute
    {
    }
}
