using WelmeBex.OBD2.Parameters;

namespace WelmeBex.OBD2.DataItems;

/// <summary>
/// A PID's value and the text it is shown as.
/// </summary>
public class PIDLoggableItem
{
    public PIDLoggableItem(PID pid, double value, string text)
    {
        this.PID = pid;
        this.Value = value;
        this.Text = text;
    }

    public PID PID { get; }

    public double Value { get; }

    public string Text { get; }
}
