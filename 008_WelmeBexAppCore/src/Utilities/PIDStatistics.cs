/*
 * Keeps running figures of the values added for one PID (minimum, maximum, count, and a sum that
 * the mean is derived from) and formats each to the PID's decimal places in the current culture.
 */
using System.Globalization;
using WelmeBex.OBD2.Parameters;

namespace WelmeBex.Utilities;

/// <summary>
/// The figures of one PID's values so far, shown with the PID's decimal places.
/// </summary>
public class PIDStatistics(PID pid)
{
    public PID PID { get; } = pid;

    public double Minimum { get; private set; } = double.MaxValue;

    public double Maximum { get; private set; } = double.MinValue;

    public int Count { get; private set; }

    /// <summary>
    /// Before any value is added the mean is 0, so there is no division by zero.
    /// </summary>
    public double Mean => Count == 0 ? 0 : sum / Count;

    private double sum;

    internal void Add(double value)
    {
        Minimum = Math.Min(Minimum, value);
        Maximum = Math.Max(Maximum, value);
        sum += value;
        Count++;
    }

    public string FormatMinimum() => Format(Minimum);

    public string FormatMaximum() => Format(Maximum);

    public string FormatMean() => Format(Mean);

    /// <summary>
    /// With two decimal places the format is "F2", so 3.14159 shows as 3.14.
    /// </summary>
    private string Format(double value) => value.ToString("F" + PID.NumberOfDecimalPlaces, CultureInfo.CurrentCulture);
}
