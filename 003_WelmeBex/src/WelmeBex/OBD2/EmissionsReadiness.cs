using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace WelmeBex.OBD2;

/// <summary>
/// Provides functions to support working with emission readiness standards.
/// </summary>
public static class EmissionsReadiness
{
    private static readonly object syncLock = new object();
    /// <summary>
    /// The list stays null until ParameterDefinitions.Load fills it, and the getter relies on that
    /// load having run.
    /// </summary>
    private static List<ReadinessStandard> readinessStandards = null;

    /// <summary>
    /// Gets the list of emissions readiness standards.
    /// </summary>
    /// <remarks>
    /// To access custom readiness standards, this property must be accessed first, then <see cref="VehicleConfiguration.AddCustomReadinessStandard"/> or
    /// <see cref="VehicleConfiguration.AddCustomReadinessStandards"/>
    /// may be called.
    /// </remarks>
    public static ReadOnlyCollection<ReadinessStandard> ReadinessStandards
    {
        get
        {
            // Make sure that the file has been loaded.
            ParameterDefinitions.Load();
            readinessStandards ??= ParameterDefinitions.ReadinessStandards;

            // The wrapper is read only for callers but stays a view over the live list, so later
            // additions show up through it.
            return readinessStandards.AsReadOnly();
        }
    }
}
