using WelmeBex.Enhanced.Common.Tables;

namespace WelmeBex.OBD2.Enhanced
{
    /// <summary>
    /// A value a coding setting can take, by the name shown for it.
    /// </summary>
    public class EnhancedCodingSettingValue(string friendlyName, IEnhancedCodingSetting value)
    {
        public string FriendlyName => friendlyName;

        public IEnhancedCodingSetting Value => value;
    }
}
