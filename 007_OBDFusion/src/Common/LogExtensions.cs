using System.Diagnostics;
using System.Text.Json;

namespace OBDFusion;

/// <summary>
/// Writes what the views report to the debug log and the console.
/// </summary>
internal static class LogExtensions
{
    public static void Log(this Exception exception) => Trace.WriteLine(exception);

    /// <summary>
    /// The object's properties, each as its text, in JSON.
    /// </summary>
    public static string ToJson(this object value) =>
        JsonSerializer.Serialize(value.GetType().GetProperties().ToDictionary(property => property.Name, property => property.GetValue(value)?.ToString()));

    public static void ToConsole(this string text) => Console.WriteLine(text);
}
