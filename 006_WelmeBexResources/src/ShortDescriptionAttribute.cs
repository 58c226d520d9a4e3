namespace WelmeBex.Resources
{
    using System;
    
    /// <summary>
    /// Only properties may carry this attribute; other targets fail compilation.
    /// </summary>
    [AttributeUsageAttribute(System.AttributeTargets.Property)]
    public class ShortDescriptionAttribute : Attribute {
    
        private readonly string shortDescription;
    }
}
