namespace WelmeBex.OBD2.Communications;

/// <summary>
/// Handle connection attempt notifications.
/// </summary>
/// <param name="status">Details about a connection attempt.</param>
/// <param name="isDebugMessage">Determine if status is for DEBUG purpose.</param>
public delegate void AutoDetectStatusUpdater(string status, bool isDebugMessage);
