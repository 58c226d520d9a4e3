namespace WelmeBex.Enhanced.Common.Tables;

public interface IEnhancedCodingSetting
{
    string Name
    {
        get;
    }

    int Value
    {
        get;
    }

    /// <summary>
    /// Compares by content rather than by reference.
    /// </summary>
    bool IsEqualTo(IEnhancedCodingSetting other);
}
