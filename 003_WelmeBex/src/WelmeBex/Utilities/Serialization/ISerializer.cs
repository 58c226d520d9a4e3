namespace WelmeBex.Utilities.Serialization;

/// <summary>
/// Turns values into text and back.
/// </summary>
public interface ISerializer
{
    string ToSerializedValue<T>(T value);

    /// <summary>
    /// False when the text does not hold a <typeparamref name="T"/>.
    /// </summary>
    bool TryFromSerializedValue<T>(string serializedValue, out T? value);
}
