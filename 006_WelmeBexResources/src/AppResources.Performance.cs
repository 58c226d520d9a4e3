/*
 * Holds the performance timer's texts in two places. The nested Errors and Generic classes sit
 * inside AppResources and are reached as AppResources.Errors and AppResources.Generic. Four
 * top-level static classes hold the timer states, speed units, dashboard errors and run names.
 * Every property returns a fixed English literal with no placeholders.
 */
namespace WelmeBex.Resources;

/// <summary>
/// The texts of the delta-speed timer.
/// </summary>
public static partial class AppResources
{
    public static class Errors
    {
        public static string AbortedByUser_str => "Aborted by the user";

        public static string AbortedWithError_str => "Aborted with an error";

        public static string AcquirePrimaryMonitor_str => "The vehicle's values could not be read.";

        public static string NoBoundVehicle_str => "No vehicle is selected.";

        public static string OperationTimedOut_str => "The vehicle could not be read in time.";

        public static string VehicleNotFound_str => "The vehicle was not found.";

        public static string UpdateFailedVehicleNotFound_str => "The test could not be updated: the vehicle was not found.";

        public static string ReleasePrimaryMonitor_str => "Reading the vehicle's values could not be stopped.";

        public static string UpdateAfterRun_str => "The run's result could not be shown.";
    }

    public static class Generic
    {
        public static string NoResult_str => "No result";

        public static string TestFailed_str => "Test failed";

        public static string Testing_str => "Testing...";

        public static string UpdatedSuccessfully_str => "Updated successfully.";
    }
}

/// <summary>
/// The states of a performance timer.
/// </summary>
public static class StatusStrings
{
    /// <summary>
    /// There are four states with one property each; nothing here orders them or moves a timer
    /// between them.
    /// </summary>
    public static string TimerStatus_Ready => "Ready";

    public static string TimerStatus_Waiting => "Waiting for the vehicle to pull away";

    public static string TimerStatus_Recording => "Recording";

    public static string TimerStatus_Complete => "Complete";
}

public static class StringConstants
{
    /// <summary>
    /// These unit abbreviations have no leading space, so a value shown before them needs its own
    /// space, as in "60 mph".
    /// </summary>
    public static string SpeedUnitStringImperial => "mph";

    public static string SpeedUnitStringMetric => "km/h";
}

/// <summary>
/// The texts of the performance page's errors.
/// </summary>
public static class ErrorStrings
{
    public static string DashboardCreationProblem_Title => "Dashboard";

    public static string DashboardCreationProblem_Text => "The performance dashboard could not be created.";
}

public static class PerformanceStrings
{
    /// <summary>
    /// Holds both the full name and its short form in one text.
    /// </summary>
    public static string QuarterMileRun_FullAndShort => "Quarter Mile (1/4 mi)";
}
