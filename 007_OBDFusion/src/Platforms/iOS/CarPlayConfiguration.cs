/*
 * Holds the CarPlay car screen configuration and tracks which loggable item configuration is
 * active. SetActive replaces the active configuration and raises RequiredPIDsChanged, so PID
 * readers can ask again which PIDs to request. SetInactive only clears it and raises nothing.
 */
using WelmeBex.AppCore.CarScreen;
using System;

using WelmeBex.OBD2.Enums;

using WelmeBex.Utilities;
using WelmeBex.OBD2.Parameters.Responses;

namespace OBDFusion.Platforms.iOS;

public partial class CarPlayConfiguration : CarScreenConfiguration, IReadPIDs
{
    internal void SetActive(CarPlayLoggableItemConfiguration configuration)
    {
        SetInactive();
        ActiveConfiguration = configuration;

        // The event is raised after the assignment, so handlers already see the new
        // ActiveConfiguration.
        RequiredPIDsChanged?.Invoke(this, new EventArgs());
    }

    internal void SetInactive()
    {
        ActiveConfiguration = null;
    }

    /// <summary>
    /// Null means no configuration is active; only SetActive and SetInactive change it.
    /// </summary>
    internal CarPlayLoggableItemConfiguration ActiveConfiguration { get; private set; } = null;

    /// <summary>
    /// Explicit implementation: subscribers that come through IReadPIDs are added to and removed
    /// from the class's own RequiredPIDsChanged.
    /// </summary>
    event EventHandler IReadPIDs.RequiredPIDsChanged
    {
        add => RequiredPIDsChanged += value;
        remove => RequiredPIDsChanged -= value;
    }
}
