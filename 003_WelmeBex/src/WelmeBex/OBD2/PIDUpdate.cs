using WelmeBex.OBD2.Parameters;

namespace WelmeBex.OBD2;

/// <summary>
/// Provides information about a PID that will be requested.
/// </summary>
public class PIDUpdate
{
    /// <summary>
    /// Reading ShouldUpdate changes this counter, so every read uses up one cycle.
    /// </summary>
    private uint updateCounter;
    private readonly PID _pid;
    private uint _updateCycles;

    /// <summary>
    /// Gets the pid to request.
    /// </summary>
    public PID PID => _pid;

    /// <summary>
    /// Gets whether the PID should be updated.
    /// </summary>
    public bool ShouldUpdate
    {
        get
        {
            // With UpdateCycles set to 3, reads go true, false, false, true, because the reset to
            // 1 counts the current read. With 0 or 1, every read gives true.
            if (updateCounter >= UpdateCycles)
            {
                updateCounter = 1;  // The current cycle counts.

                return true;
            }

            // The counter only grows while it is below UpdateCycles, so it cannot overflow.
            updateCounter++;

            return false;
        }
    }

    /// <summary>
    /// Gets or sets the update frequency of the PID.
    /// </summary>
    public uint UpdateCycles
    {
        get => _updateCycles;
        set => _updateCycles = value;
    }
}
