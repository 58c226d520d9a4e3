namespace WelmeBex.Resources
{
    using System;
    
    /// <summary>
    /// Properties and enum members may carry this attribute; other targets fail compilation.
    /// </summary>
    [AttributeUsageAttribute(System.AttributeTargets.Property | System.AttributeTargets.Field)]
    public class ShortDescriptionAttribute : Attribute {
    
        private readonly string shortDescription;

        public ShortDescriptionAttribute(string shortDescription) {
            this.shortDescription = shortDescription;
        }

        public string ShortDescription => shortDescription;
    }
}
