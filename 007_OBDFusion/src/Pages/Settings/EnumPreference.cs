namespace OBDFusion.Pages.Settings;

using System.Diagnostics.CodeAnalysis;

/// <summary>
/// Type <see cref="ListPreference{T}"/> optimized for an Enum
/// </summary>
/// <typeparam name="T">The <see cref="Enum"/>type to present</typeparam>
public class EnumPreference<[DynamicallyAccessedMembers(DynamicallyAccessedMemberTypes.PublicFields)] T> : ListPreference<T> where T : struct, Enum
{
    public EnumPreference()
    {
        Items = Enum.GetValues<T>();
    }
}
