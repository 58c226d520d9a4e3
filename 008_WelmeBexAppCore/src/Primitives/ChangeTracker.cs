/*
 * Keeps a changed flag that SetChanged writes, unless Pause has frozen it until Resume.
 */
namespace WelmeBex.AppCore.Primitives;

public class ChangeTracker
{
    private bool mChangesMade;
    private bool mIsPaused;

    public bool IsPaused
    {
        get => mIsPaused;
        private set => mIsPaused = value;
    } // IsPaused

    public bool ChangesMade
    {
        get => mChangesMade;
        private set => mChangesMade = value;
    } // ChangesMade

    public void Pause()
    {
        IsPaused = true;
    } // Pause

    public void Resume()
    {
        IsPaused = false;
    } // Resume

    public void SetChanged(bool valueChanged)
    {
        // A value sent while paused is dropped, not queued, so Resume does not replay it; when not
        // paused, passing false clears the flag.
        if (mIsPaused)
        {
            return;
        }

        ChangesMade = valueChanged;
    } // SetChanged
} // ChangeTracker
