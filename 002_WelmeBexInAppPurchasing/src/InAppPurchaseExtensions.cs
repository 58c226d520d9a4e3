using System.Reflection;
using System.Diagnostics;
using WelmeBex.Resources.General;

namespace WelmeBex.InAppPurchasing;

internal static class InAppPurchaseExtensions
{
    /// <summary>
    /// The text of the resource string with this name, or the name when there is none.
    /// </summary>
    internal static string Resx(this string name)
        => typeof(Strings).GetProperty(name, BindingFlags.Public | BindingFlags.Static)?.GetValue(null) as string ?? name;

    internal static string ResxFormat(this string name, params object[] args) => string.Format(name.Resx(), args);

    internal static void ForAll<T>(this IEnumerable<T> items, Action<T> action)
    {
        foreach (T item in items.ToList())
        {
            action(item);
        }
    }

    /// <summary>
    /// Starts the work and logs what it throws, also from the task it returns.
    /// </summary>
    internal static Task StartNewLogged(this TaskFactory factory, Func<Task> work)
        => factory.StartNew(async () =>
        {
            try
            {
                await work();
            }
            catch (Exception e)
            {
                Trace.TraceError(e.ToString());
            }
        }).Unwrap();
}
