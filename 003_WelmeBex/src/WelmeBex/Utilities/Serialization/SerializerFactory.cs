/*
 * Returns an ISerializer for a SerializerKind; Json, the enum's one member, maps to a private
 * class over System.Text.Json with default options, whose parse reports bad text as false instead
 * of throwing.
 */
using System.Text.Json;

namespace WelmeBex.Utilities.Serialization;

public enum SerializerKind
{
    Json,
}

/// <summary>
/// Makes the serializer of a kind.
/// </summary>
public static class SerializerFactory
{
    public static ISerializer Create(SerializerKind kind) => kind switch
    {
        SerializerKind.Json => new JsonSerializer(),
        _ => throw new ArgumentOutOfRangeException(nameof(kind)),
    };

    private sealed class JsonSerializer : ISerializer
    {
        public string ToSerializedValue<T>(T value) => System.Text.Json.JsonSerializer.Serialize(value);

        public bool TryFromSerializedValue<T>(string serializedValue, out T? value)
        {
            try
            {
                value = System.Text.Json.JsonSerializer.Deserialize<T>(serializedValue);
                return true;
            }
            catch (JsonException)
            {
                // Only JsonException is caught, so a null text still throws ArgumentNullException.
                value = default;
                return false;
            }
        }
    }
}
