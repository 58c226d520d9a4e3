namespace WelmeBex.Utilities.Performance;

/// <summary>
/// The results of one quarter-mile run.
/// </summary>
public class QuarterMileResults
{
}
