using WelmeBex.Resources.General;

namespace WelmeBex.OBD2;

/// <summary>
/// Provides information about the status of a monitor test from Service 01, PID 01 or Service 101.
/// </summary>
/// <remarks>
/// When a test is available, then, it is guaranteed to have run at least once since the last time the diagnostic codes were cleared.
/// When a test is complete, it has run since the last time the diagnostic codes were cleared.
/// When a test is ready, it has been determined that the test should run at least once before the vehicle is ready for inspection/maintenance testing.
/// When a test is ready when required, it has run since the last time the diagnostic codes were cleared when it was required.
/// A test can be complete, even if it isn't available.  This is true in cases where the software needs to know if it has been completed since
/// the codes were cleared.  It should always be checked first rather than first checking if the test is available.
/// </remarks>
public class TestStatus
{
    /// <summary>
    /// All four flags are fixed once the instance is built.
    /// </summary>
    private readonly bool _isAvailable;
    private readonly bool _isComplete;
    private readonly string _name;
    private readonly bool _isReady;

    internal TestStatus(string name, bool isAvailable, bool isComplete, bool isReady)
    {
        _name = name;
        _isAvailable = isAvailable;
        _isComplete = isComplete;
        _isReady = isReady;
    }

    /// <summary>
    /// Gets if the test is available (may be run) for the vehicle.
    /// </summary>
    public bool IsAvailable => _isAvailable;

    /// <summary>
    /// Gets whether the test has completed.
    /// </summary>
    public bool IsComplete => _isComplete;

    /// <summary>
    /// Gets whether the part being tested is ready.
    /// </summary>
    /// <remarks>
    /// When a test is available, then, it is guaranteed to have run at least once since the last time the diagnostic codes were cleared.
    /// When a test is complete, it has run since the last time the diagnostic codes were cleared.
    /// When a test is ready, it has been determined that the test should run at least once before the vehicle is ready for inspection/maintenance testing.
    /// When a test is ready when required, it has run since the last time the diagnostic codes were cleared when it was required.
    /// A test can be complete, even if it isn't available. This is true in cases where the software needs to know if it has been completed since
    /// the codes were cleared.  It should always be checked first rather than first checking if the test is available.
    /// </remarks>
    public bool IsReady => _isReady;

    /// <summary>
    /// Gets whether the test is ready compared to whether it is required.
    /// </summary>
    public bool IsReadyWhenRequired => !_isAvailable && IsReady || IsComplete;

    /// <summary>
    /// Gets the name of the test.
    /// </summary>
    public string Name => _name;

    /// <summary>
    /// Gets whether the test is continuous or not.
    /// </summary>
    public bool IsContinuous => !_isReady;

    /// <summary>
    /// Gets the status of the test compared to the monitor test readiness standard.
    /// </summary>
    public StatusValue Status => !IsAvailable ? StatusValue.NotAvailable : IsComplete ? StatusValue.Complete : StatusValue.Incomplete;

    /// <summary>
    /// Provides the status of a test.
    /// </summary>
    public enum StatusValue
    {
        /// <summary>
        /// The display text comes from resource keys, so changing a key changes the text shown for
        /// that status.
        /// </summary>
        [GeneralResourcefulDescription(StringsKeys.TestStatusEnumNotAvailable)]
        NotAvailable,

        [GeneralResourcefulDescription(StringsKeys.TestStatusEnumIncomplete)]
        Incomplete,

        [GeneralResourcefulDescription(StringsKeys.TestStatusEnumComplete)]
        Complete
    }
}
